/*
 * Extends WsQueryBukenBase with an int SHORI_KBN and one UdtMstComOptionInf, the same two types
 * that WsMstComOptionInf holds.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsComOption : WsQueryBukenBase
    {
        public int SHORI_KBN { get; set; }
        public UdtMstComOptionInf UdtMstComOptionInf { get; set; }
    }
}
