// Stand-in for another product's library, K_COLLECTION_COMMON_LIB (not available here): the row
// types and the collection object that B010_BukenMenu.ReadCollectionBukenRecords fills; called members only.
using System.Collections.Generic;
using SYMETEC_COMMON_LIB.DataObject.Base;
using K_COLLECTION_COMMON_LIB.DataObject.UserDataType;
using K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1;

namespace K_COLLECTION_COMMON_LIB.DataObject.UserDataType
{
    public class UdtAccessLog : KUserDataTypeBase { }
}

namespace K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1
{
    public class UdtAutoBui : KUserDataTypeBase { }
    public class UdtAutoEnzan : KUserDataTypeBase { }
    public class UdtBashoNm : KUserDataTypeBase { }
    public class UdtBuiNm : KUserDataTypeBase { }
    public class UdtBuiShiryoComInf : KUserDataTypeBase { }
    public class UdtBuiShiryoSuryoInf : KUserDataTypeBase { }
    public class UdtBuiShukeiTateInf : KUserDataTypeBase { }
    public class UdtBuiShukeiYokoInf : KUserDataTypeBase { }
    public class UdtCalcOption : KUserDataTypeBase { }
    public class UdtCmpstxtOption : KUserDataTypeBase { }
    public class UdtComOption : KUserDataTypeBase { }
    public class UdtDaishoBui : KUserDataTypeBase { }
    public class UdtGaiyo1Inf : KUserDataTypeBase { }
    public class UdtGaiyo3KamokuInf : KUserDataTypeBase { }
    public class UdtGaiyo3TypeInf : KUserDataTypeBase { }
    public class UdtHashiraGataInf : KUserDataTypeBase { }
    public class UdtHeyaKeijoInf : KUserDataTypeBase { }
    public class UdtHeyaNm : KUserDataTypeBase { }
    public class UdtHeyaTypeNm : KUserDataTypeBase { }
    public class UdtInsatsuInf : KUserDataTypeBase { }
    public class UdtInsatsuJun : KUserDataTypeBase { }
    public class UdtKaiKoseiInf : KUserDataTypeBase { }
    public class UdtKamokuKagamiInf : KUserDataTypeBase { }
    public class UdtKamokuKaiKagamiInf : KUserDataTypeBase { }
    public class UdtKamokuKaiShukeiBeshi : KUserDataTypeBase { }
    public class UdtKamokuKaiShukeiInf : KUserDataTypeBase { }
    public class UdtKamokuNm : KUserDataTypeBase { }
    public class UdtKamokuShukeiBeshi : KUserDataTypeBase { }
    public class UdtKamokuShukeiInf : KUserDataTypeBase { }
    public class UdtKikakuNm : KUserDataTypeBase { }
    public class UdtMainusBui : KUserDataTypeBase { }
    public class UdtMemoryBukenInf : KUserDataTypeBase { }
    public class UdtMemoryShiki : KUserDataTypeBase { }
    public class UdtMokuzaiHeyaInf : KUserDataTypeBase { }
    public class UdtMokuzaiHontaiInf : KUserDataTypeBase { }
    public class UdtMokuzaiHontaiKikakuInf : KUserDataTypeBase { }
    public class UdtMokuzaiTosoInf : KUserDataTypeBase { }
    public class UdtMokuzaiTosoKikakuInf : KUserDataTypeBase { }
    public class UdtNaigaiNm : KUserDataTypeBase { }
    public class UdtPrintJunSeteiInf : KUserDataTypeBase { }
    public class UdtProofErrorInf : KUserDataTypeBase { }
    public class UdtRepCheck : KUserDataTypeBase { }
    public class UdtSaimokuInf : KUserDataTypeBase { }
    public class UdtShiageHaitaSeigyo : KUserDataTypeBase { }
    public class UdtShiageHeyaInf : KUserDataTypeBase { }
    public class UdtShiageHeyaTeikeiInf : KUserDataTypeBase { }
    public class UdtShiageHiroiInf : KUserDataTypeBase { }
    public class UdtShiageKbnNm : KUserDataTypeBase { }
    public class UdtShiageKbnSeteiInf : KUserDataTypeBase { }
    public class UdtShiageListB1 : KUserDataTypeBase { }
    public class UdtShiageListB2Kikaku : KUserDataTypeBase { }
    public class UdtShiageNm : KUserDataTypeBase { }
    public class UdtShiageTypeLinkInf : KUserDataTypeBase { }
    public class UdtShotBimInf : KUserDataTypeBase { }
    public class UdtShotBui : KUserDataTypeBase { }
    public class UdtShotInf : KUserDataTypeBase { }
    public class UdtShotKonkyoInf : KUserDataTypeBase { }
    public class UdtShotZahyoBimInf : KUserDataTypeBase { }
    public class UdtShotZahyoInf : KUserDataTypeBase { }
    public class UdtShukeiNm : KUserDataTypeBase { }
    public class UdtShukeihyo : KUserDataTypeBase { }
    public class UdtShukeihyoKikaku : KUserDataTypeBase { }
    public class UdtShumokuNm : KUserDataTypeBase { }
    public class UdtTani : KUserDataTypeBase { }
    public class UdtTateguHontaiInf : KUserDataTypeBase { }
    public class UdtTateguHontaiKikakuInf : KUserDataTypeBase { }
    public class UdtTateguKaikoBimInf : KUserDataTypeBase { }
    public class UdtTateguKanren : KUserDataTypeBase { }
    public class UdtTateguMawariInf : KUserDataTypeBase { }
    public class UdtTateguMawariKikakuInf : KUserDataTypeBase { }
    public class UdtVersionInf : KUserDataTypeBase { }
}

namespace K_COLLECTION_COMMON_LIB.DataObject.WebService.FN.Revision2_0_1
{
    /// <summary>物件の全データ</summary>
    public class WsFNCollection
    {
        public IEnumerable<UdtAccessLog> AccessLog { get; set; }
        public IEnumerable<UdtAutoBui> AutoBui { get; set; }
        public IEnumerable<UdtAutoEnzan> AutoEnzan { get; set; }
        public IEnumerable<UdtBashoNm> BashoNm { get; set; }
        public IEnumerable<UdtBuiNm> BuiNm { get; set; }
        public IEnumerable<UdtBuiShiryoComInf> BuiShiryoComInf { get; set; }
        public IEnumerable<UdtBuiShiryoSuryoInf> BuiShiryoSuryoInf { get; set; }
        public IEnumerable<UdtBuiShukeiTateInf> BuiShukeiTateInf { get; set; }
        public IEnumerable<UdtBuiShukeiYokoInf> BuiShukeiYokoInf { get; set; }
        public IEnumerable<UdtCalcOption> CalcOption { get; set; }
        public IEnumerable<UdtCmpstxtOption> CmpstxtOption { get; set; }
        public IEnumerable<UdtComOption> ComOption { get; set; }
        public IEnumerable<UdtDaishoBui> DaishoBui { get; set; }
        public IEnumerable<UdtGaiyo1Inf> Gaiyo1Inf { get; set; }
        public IEnumerable<UdtGaiyo3KamokuInf> Gaiyo3KamokuInf { get; set; }
        public IEnumerable<UdtGaiyo3TypeInf> Gaiyo3TypeInf { get; set; }
        public IEnumerable<UdtHashiraGataInf> HashiraGataInf { get; set; }
        public IEnumerable<UdtHeyaKeijoInf> HeyaKeijoInf { get; set; }
        public IEnumerable<UdtHeyaNm> HeyaNm { get; set; }
        public IEnumerable<UdtHeyaTypeNm> HeyaTypeNm { get; set; }
        public IEnumerable<UdtInsatsuInf> InsatsuInf { get; set; }
        public IEnumerable<UdtInsatsuJun> InsatsuJun { get; set; }
        public IEnumerable<UdtKaiKoseiInf> KaiKoseiInf { get; set; }
        public IEnumerable<UdtKamokuKagamiInf> KamokuKagamiInf { get; set; }
        public IEnumerable<UdtKamokuKaiKagamiInf> KamokuKaiKagamiInf { get; set; }
        public IEnumerable<UdtKamokuKaiShukeiBeshi> KamokuKaiShukeiBeshi { get; set; }
        public IEnumerable<UdtKamokuKaiShukeiInf> KamokuKaiShukeiInf { get; set; }
        public IEnumerable<UdtKamokuNm> KamokuNm { get; set; }
        public IEnumerable<UdtKamokuShukeiBeshi> KamokuShukeiBeshi { get; set; }
        public IEnumerable<UdtKamokuShukeiInf> KamokuShukeiInf { get; set; }
        public IEnumerable<UdtKikakuNm> KikakuNm { get; set; }
        public IEnumerable<UdtMainusBui> MainusBui { get; set; }
        public IEnumerable<UdtMemoryBukenInf> MemoryBukenInf { get; set; }
        public IEnumerable<UdtMemoryShiki> MemoryShiki { get; set; }
        public IEnumerable<UdtMokuzaiHeyaInf> MokuzaiHeyaInf { get; set; }
        public IEnumerable<UdtMokuzaiHontaiInf> MokuzaiHontaiInf { get; set; }
        public IEnumerable<UdtMokuzaiHontaiKikakuInf> MokuzaiHontaiKikakuInf { get; set; }
        public IEnumerable<UdtMokuzaiTosoInf> MokuzaiTosoInf { get; set; }
        public IEnumerable<UdtMokuzaiTosoKikakuInf> MokuzaiTosoKikakuInf { get; set; }
        public IEnumerable<UdtNaigaiNm> NaigaiNm { get; set; }
        public IEnumerable<UdtPrintJunSeteiInf> PrintJunSeteiInf { get; set; }
        public IEnumerable<UdtProofErrorInf> ProofErrorInf { get; set; }
        public IEnumerable<UdtRepCheck> RepCheck { get; set; }
        public IEnumerable<UdtSaimokuInf> SaimokuInf { get; set; }
        public IEnumerable<UdtShiageHiroiInf> ShiageD9Meisai { get; set; }
        public IEnumerable<UdtShiageHaitaSeigyo> ShiageHaitaSeigyo { get; set; }
        public IEnumerable<UdtShiageHeyaInf> ShiageHeyaInf { get; set; }
        public IEnumerable<UdtShiageHeyaTeikeiInf> ShiageHeyaTeikeiInf { get; set; }
        public IEnumerable<UdtShiageKbnNm> ShiageKbnNm { get; set; }
        public IEnumerable<UdtShiageKbnSeteiInf> ShiageKbnSeteiInf { get; set; }
        public IEnumerable<UdtShiageListB1> ShiageListB1 { get; set; }
        public IEnumerable<UdtShiageListB2Kikaku> ShiageListB2Kikaku { get; set; }
        public IEnumerable<UdtShiageNm> ShiageNm { get; set; }
        public IEnumerable<UdtShiageTypeLinkInf> ShiageTypeLinkInf { get; set; }
        public IEnumerable<UdtShotBimInf> ShotBimInf { get; set; }
        public IEnumerable<UdtShotBui> ShotBui { get; set; }
        public IEnumerable<UdtShotInf> ShotInf { get; set; }
        public IEnumerable<UdtShotKonkyoInf> ShotKonkyoInf { get; set; }
        public IEnumerable<UdtShotZahyoBimInf> ShotZahyoBimInf { get; set; }
        public IEnumerable<UdtShotZahyoInf> ShotZahyoInf { get; set; }
        public IEnumerable<UdtShukeiNm> ShukeiNm { get; set; }
        public IEnumerable<UdtShukeihyo> Shukeihyo { get; set; }
        public IEnumerable<UdtShukeihyoKikaku> ShukeihyoKikaku { get; set; }
        public IEnumerable<UdtShumokuNm> ShumokuNm { get; set; }
        public IEnumerable<UdtTani> Tani { get; set; }
        public IEnumerable<UdtTateguHontaiInf> TateguHontaiInf { get; set; }
        public IEnumerable<UdtTateguHontaiKikakuInf> TateguHontaiKikakuInf { get; set; }
        public IEnumerable<UdtTateguKaikoBimInf> TateguKaikoBimInf { get; set; }
        public IEnumerable<UdtTateguKanren> TateguKanren { get; set; }
        public IEnumerable<UdtTateguMawariInf> TateguMawariInf { get; set; }
        public IEnumerable<UdtTateguMawariKikakuInf> TateguMawariKikakuInf { get; set; }
        public IEnumerable<UdtVersionInf> VersionInf { get; set; }
    }
}
