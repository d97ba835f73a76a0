using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    /// <summary>
    /// No base type, so it has no DBConnection or BukenName of its own.
    /// </summary>
    public class WsShiageDockingData
    {
        /// <summary>
        /// Member names are lower camel case and become the serialized names unchanged, spellings
        /// such as checkCalcCondision and checkSyukeiPettern included; renaming one breaks peers
        /// that still use the old name.
        /// </summary>
        public IEnumerable<UdtMstAutoBuiInf> autoInf { get; set; }
        public WsDockingFromToDBInf baseMotoSaki { get; set; }
        public IEnumerable<UdtMstBashoNmInf> bashoNmInf { get; set; }
        public IEnumerable<UdtMstBuiNmInf> buiNmInf { get; set; }
        public IEnumerable<UdtMstCalcOptionInf> calcInf { get; set; }
        /// <summary>
        /// Each check flag reads false when omitted, so a sender must set every flag it relies on.
        /// </summary>
        public bool checkAppendMeishou { get; set; }
        public bool checkCalcCondision { get; set; }
        public bool checkCommon { get; set; }
        public bool checkCompass { get; set; }
        public bool checkMokuzaiHiroi { get; set; }
        public bool checkOutline { get; set; }
        public bool checkOutlineType { get; set; }
        public bool checkSaimoku { get; set; }
        public bool checkShiageHiroi { get; set; }
        public bool checkShiageHyou { get; set; }
        public bool checkShiageKbn { get; set; }
        public bool checkShiageList { get; set; }
        public bool checkSyukeiPettern { get; set; }
        public bool checkTateguHiroi { get; set; }
        /// <summary>
        /// comInf, comInfMoto and comInfSaki share one element type but are separate members;
        /// filling one leaves the others null.
        /// </summary>
        public IEnumerable<UdtMstComOptionInf> comInf { get; set; }
        public IEnumerable<UdtMstComOptionInf> comInfMoto { get; set; }
        public IEnumerable<UdtMstComOptionInf> comInfSaki { get; set; }
        public IEnumerable<UdtMstCompassOptionInf> compassInf { get; set; }
        public IEnumerable<UdtMstDaiShoBuiInf> daishoInf { get; set; }
        public IEnumerable<UdtMstAutoEnzanInf> enzanInf { get; set; }
        /// <summary>
        /// Every list here is null, not empty, when a sender leaves it out, so readers must check
        /// for null.
        /// </summary>
        public IEnumerable<UdtGaiyo1Inf> gaiyo1Inf { get; set; }
        public IEnumerable<UdtGaiyo3KamokuInf> gaiyo3KamokuInf { get; set; }
        public IEnumerable<UdtGaiyo3TypeInf> gaiyo3TypeInf { get; set; }
        public IEnumerable<UdtHashiraGataInf> hashiraInf { get; set; }
        public IEnumerable<UdtMokuzaiHeyaInf> heyaInf { get; set; }
        public IEnumerable<UdtHeyaKeijoInf> heyaKeijoInf { get; set; }
        public IEnumerable<UdtMstHeyaNmInf> heyaNmInf { get; set; }
        public IEnumerable<UdtShiageHeyaTeikeiInf> heyaTeikeiInf { get; set; }
        public IEnumerable<UdtMstHeyaTypeNmInf> heyaTypeNmInf { get; set; }
        public IEnumerable<UdtMstKamokuNmInf> kamokuNmInf { get; set; }
        public IEnumerable<UdtMstKikakuNmInf> kikakuNmInf { get; set; }
        public IEnumerable<UdtTateguMawariInf> mawariInf { get; set; }
        public IEnumerable<UdtTateguMawariKikakuInf> mawariKikakuInf { get; set; }
        public IEnumerable<UdtMemoryBukenInf> memoryBukenInf { get; set; }
        public IEnumerable<UdtMstMinusBuiInf> minusInf { get; set; }
        public IEnumerable<UdtMokuzaiHontaiInf> mokuzaiHontaiInf { get; set; }
        public IEnumerable<UdtMokuzaiHontaiKikakuInf> mokuzaiHontaiKikakuInf { get; set; }
        public IEnumerable<UdtMstNaigaiNmInf> naigaiNmInf { get; set; }
        public IEnumerable<UdtSaimokuInf> saimokuInf { get; set; }
        public IEnumerable<UdtShiageHeyaInf> shiageHeyaInf { get; set; }
        public IEnumerable<UdtShiageHiroiInf> shiageHiroiInf { get; set; }
        public IEnumerable<UdtShiageKbnSeteiInf> shiageKbnInf { get; set; }
        public IEnumerable<UdtMstShiageKbnNmInf> shiageKbnNmInf { get; set; }
        public IEnumerable<UdtShiageListKikakuInf> shiageKikakuInf { get; set; }
        public IEnumerable<UdtShiageListInf> shiageListInf { get; set; }
        public IEnumerable<UdtMstShiageNmInf> shiageNmInf { get; set; }
        public IEnumerable<UdtMstShotBuiInf> shotBuiInf { get; set; }
        public IEnumerable<UdtShotInf> shotInf { get; set; }
        public IEnumerable<UdtShotKonkyoInf> shotKonkyoInf { get; set; }
        public IEnumerable<UdtShotZahyoInf> shotZahyoInf { get; set; }
        public IEnumerable<UdtMstShukeiNmInf> shukeiNmInf { get; set; }
        public IEnumerable<UdtMstShumokuNmInf> shumokuNmInf { get; set; }
        public IEnumerable<UdtMstTaniInf> taniInf { get; set; }
        public IEnumerable<UdtTateguHontaiInf> tateguHontaiInf { get; set; }
        public IEnumerable<UdtTateguHontaiKikakuInf> tateguHontaiKikakuInf { get; set; }
        public IEnumerable<UdtMokuzaiTosoInf> tosoInf { get; set; }
        public IEnumerable<UdtMokuzaiTosoKikakuInf> tosoKikakuInf { get; set; }
        public IEnumerable<UdtShiageTypeLinkInf> typeLinkInf { get; set; }
    }
}
