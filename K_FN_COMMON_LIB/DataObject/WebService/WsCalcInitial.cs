/*
 * Extends WsQueryBukenBase with an int BUKEN_NO and one UdtMstComOptionInf.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsCalcInitial : WsQueryBukenBase
    {
        public int BUKEN_NO { get; set; }
        public UdtMstComOptionInf MstComOptionInf { get; set; }
    }
}
