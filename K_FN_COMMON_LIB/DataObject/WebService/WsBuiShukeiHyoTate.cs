/*
 * Extends WsQueryBukenBase with a collection of UdtBuiShiage rows, a UdtPrintInf, and the two
 * flags SuryoKuhakuGyoFlg and TypeBetsuFlg.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBuiShukeiHyoTate : WsQueryBukenBase
    {
        public IEnumerable<UdtBuiShiage> BuiShiageInf { get; set; }
        public UdtPrintInf PrintInf { get; set; }
        public bool SuryoKuhakuGyoFlg { get; set; }
        public bool TypeBetsuFlg { get; set; }
    }
}
