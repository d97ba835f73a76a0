/*
 * Extends WsQueryBukenBase with BuiCdKbn, ShiageCd, NaigaiKbn and ShiageKbn, and with a Moto pair,
 * MotoBuiCdKbn and MotoShiageCd. It also carries three collections of UdtShiageListInf,
 * UdtShiageListKikakuInf and UdtShiageListSaimokuInf rows, which all share a SHIAGE_LIST_NO field.
 * KoshinFlg, TypeBetsuFlg and YokojikuNo finish the request.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBuibestuShiageListParam : WsQueryBukenBase
    {
        public int BuiCdKbn { get; set; }
        public bool KoshinFlg { get; set; }
        public int MotoBuiCdKbn { get; set; }
        public string MotoShiageCd { get; set; }
        public int NaigaiKbn { get; set; }
        public string ShiageCd { get; set; }
        public int ShiageKbn { get; set; }
        /// <summary>
        /// The three collections are each null until assigned, separately from one another.
        /// </summary>
        public IEnumerable<UdtShiageListInf> ShiageListInf { get; set; }
        public IEnumerable<UdtShiageListKikakuInf> ShiageListKikakuInf { get; set; }
        public IEnumerable<UdtShiageListSaimokuInf> ShiageListSaimokuInf { get; set; }
        public bool TypeBetsuFlg { get; set; }
        public int YokojikuNo { get; set; }
    }
}
