/*
 * Extends WsQueryKihon, not WsQueryBukenBase, with an int ShoriKubun and one UdtMstBukenKanriInf.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBukenHenshuKey : WsQueryKihon
    {
        public int ShoriKubun { get; set; }
        public UdtMstBukenKanriInf UdtMstBukenKanriInf { get; set; }
    }
}
