/*
 * Extends WsQueryBukenBase with a UdtPrintInf, ShiageListOutJun and TypeBetsuFlg, which is
 * WsBuiShukeiHyoYoko without HikakusakiDataInf.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBuiShukeiHyoYokoHikaku : WsQueryBukenBase
    {
        public UdtPrintInf PrintInf { get; set; }
        public int ShiageListOutJun { get; set; }
        public bool TypeBetsuFlg { get; set; }
    }
}
