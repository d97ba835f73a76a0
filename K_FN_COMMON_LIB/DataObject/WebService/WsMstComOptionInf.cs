/*
 * Extends WsQueryBukenBase with one UdtMstComOptionInf and an int SHORI_KBN, the same two types
 * that WsComOption holds.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsMstComOptionInf : WsQueryBukenBase
    {
        public UdtMstComOptionInf MstComOptionInf { get; set; }
        public int SHORI_KBN { get; set; }
    }
}
