/*
 * Extends WsQueryBukenBase with one UdtGaiyo1Inf and one UdtMstComOptionInf.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsGaiyo1Inf : WsQueryBukenBase
    {
        public UdtGaiyo1Inf Gaiyo1Inf { get; set; }
        public UdtMstComOptionInf UdtMstComOptionInf { get; set; }
    }
}
