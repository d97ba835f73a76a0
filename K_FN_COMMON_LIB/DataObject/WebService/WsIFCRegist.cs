/*
 * Extends WsQueryKihon with a UdtMstBukenKanriInf and fifteen collections, covering the Gaiyo1,
 * ShiageHeya, ShiageHiroi, ShiageList, Shot and Tategu Udt types. Rows in different collections
 * share fields. SHOT_NO appears in all four Shot types, and SHIAGE_LIST_NO appears in both
 * ShiageList types. The SHIAGE_HEYA_NO and TYPE_BETSU_FLG pair appears in ShotInf, ShotZahyoInf
 * and TateguMawariInf.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsIFCRegist : WsQueryKihon
    {
        public IEnumerable<UdtGaiyo1Inf> Gaiyo1Inf { get; set; }
        public IEnumerable<UdtShiageHeyaInf> ShiageHeyaInf { get; set; }
        public IEnumerable<UdtShiageHeyaTeikeiInf> ShiageHeyaTeikeiInf { get; set; }
        public IEnumerable<UdtShiageHiroiInf> ShiageHiroiInf { get; set; }
        public IEnumerable<UdtShiageListInf> ShiageListInf { get; set; }
        public IEnumerable<UdtShiageListKikakuInf> ShiageListKikakuInf { get; set; }
        public IEnumerable<UdtShotBimInf> ShotBimInf { get; set; }
        public IEnumerable<UdtShotInf> ShotInf { get; set; }
        public IEnumerable<UdtShotZahyoBimInf> ShotZahyoBimInf { get; set; }
        public IEnumerable<UdtShotZahyoInf> ShotZahyoInf { get; set; }
        /// <summary>
        /// This is a single record, not a collection, unlike every other property in the class.
        /// </summary>
        public UdtMstBukenKanriInf TaishoBukenInf { get; set; }
        public IEnumerable<UdtTateguHontaiInf> TateguHontaiInf { get; set; }
        public IEnumerable<UdtTateguHontaiKikakuInf> TateguHontaiKikakuInf { get; set; }
        /// <summary>
        /// UdtTateguKaikoBimInf carries only TATEGU_KIGO_CD, so these rows share just that one
        /// field with the Hontai and Mawari types.
        /// </summary>
        public IEnumerable<UdtTateguKaikoBimInf> TateguKaikoBimInf { get; set; }
        public IEnumerable<UdtTateguMawariInf> TateguMawariInf { get; set; }
        public IEnumerable<UdtTateguMawariKikakuInf> TateguMawariKikakuInf { get; set; }
    }
}
