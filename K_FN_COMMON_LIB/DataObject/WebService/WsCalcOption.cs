/*
 * Extends WsQueryBukenBase with six collections: UdtMstAutoBuiInf, UdtMstCalcOptionInf,
 * UdtMstDaiShoBuiInf, UdtMstMinusBuiInf, UdtMstShotBuiInf and UdtMstTaniInf. Each is an
 * IEnumerable that stays null until it is assigned, separately from the others.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsCalcOption : WsQueryBukenBase
    {
        public IEnumerable<UdtMstAutoBuiInf> MstAutoBuiInf { get; set; }
        public IEnumerable<UdtMstCalcOptionInf> MstCalcOptionInf { get; set; }
        public IEnumerable<UdtMstDaiShoBuiInf> MstDaiShoBuiInf { get; set; }
        public IEnumerable<UdtMstMinusBuiInf> MstMinusBuiInf { get; set; }
        public IEnumerable<UdtMstShotBuiInf> MstShotBuiInf { get; set; }
        public IEnumerable<UdtMstTaniInf> MstTaniInf { get; set; }
    }
}
