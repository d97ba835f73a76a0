// Stand-in for another product's library, K_COLLECTION_COMMON_LIB (not available here): the row
// types and the collection object that B010_BukenMenu.ReadCollectionBukenRecords fills; called members only,
// and in each row type the columns that its procedure returns.
using System;
using System.Collections.Generic;
using SYMETEC_COMMON_LIB.DataObject.Base;
using K_COLLECTION_COMMON_LIB.DataObject.UserDataType;
using K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1;

namespace K_COLLECTION_COMMON_LIB.DataObject.UserDataType
{
    public class UdtAccessLog : KUserDataTypeBase
    {
        public string KAISHA_ID { get; set; }
        public int? BUKEN_NO { get; set; }
        public string USER_NM { get; set; }
        public DateTime? ACCESS_DT { get; set; }
    }
}

namespace K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1
{
    public class UdtAutoBui : KUserDataTypeBase
    {
        public int AUTO_BUI_CD_KBN { get; set; }
        public int BUI_CD_KBN { get; set; }
    }
    public class UdtAutoEnzan : KUserDataTypeBase
    {
        public int? ENZAN_CD { get; set; }
        public string ENZAN_SHIKI { get; set; }
    }
    public class UdtBashoNm : KUserDataTypeBase
    {
        public int? BASHO_CD_KBN { get; set; }
        public string BASHO_NM { get; set; }
    }
    public class UdtBuiNm : KUserDataTypeBase
    {
        public int? BUI_CD_KBN { get; set; }
        public string BUI_NM { get; set; }
    }
    public class UdtBuiShiryoComInf : KUserDataTypeBase
    {
        public int? BUI_CD_KBN { get; set; }
        public string COM { get; set; }
        public int? GYO_NO { get; set; }
    }
    public class UdtBuiShiryoSuryoInf : KUserDataTypeBase
    {
        public int? BUI_CD_KBN { get; set; }
    }
    public class UdtBuiShukeiTateInf : KUserDataTypeBase
    {
        public int? BUI_CD_KBN { get; set; }
        public int? HEYA_NO { get; set; }
        public string KAI_CD { get; set; }
        public int? NAIGAI_KBN { get; set; }
        public string SHIAGE_CD { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
        public int? SHIAGE_KBN { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public int? YOKOJIKU_NO { get; set; }
        public decimal? SURYO { get; set; }
    }
    public class UdtBuiShukeiYokoInf : KUserDataTypeBase
    {
        public int? YOKOJIKU_NO { get; set; }
        public int? BUI_CD_KBN { get; set; }
        public int? NAIGAI_KBN { get; set; }
        public int? OUTPUT_JUN { get; set; }
        public string SHIAGE_CD { get; set; }
        public int? SHIAGE_KBN { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
    }
    public class UdtCalcOption : KUserDataTypeBase
    {
        public int OPT_CD { get; set; }
        public int OPT_KBN { get; set; }
        public string OPT_VALUE_1 { get; set; }
        public string OPT_VALUE_2 { get; set; }
        public int SHORI_KBN { get; set; }
    }
    public class UdtCmpstxtOption : KUserDataTypeBase
    {
        public string FILE_NM { get; set; }
        public int? SHUKEI_KBN { get; set; }
    }
    public class UdtComOption : KUserDataTypeBase
    {
        public int? COM_GAIBU_SHIAGE_SHUKEI_KBN { get; set; }
        public string COM_KIHON_INF_DB { get; set; }
        public string COM_MEISHO_MST_DB { get; set; }
        public int? COM_NAIBU_SHIAGE_SHUKEI_KBN { get; set; }
        public int? COM_SHIAGE_DEF_GAIBU { get; set; }
        public int? COM_SHIAGE_DEF_NAIBU { get; set; }
        public int? COM_SHIAGE_DEF_ZATSU { get; set; }
        public string COM_SHIAGE_LIST_DB { get; set; }
        public int? COM_ZATSU_SHIAGE_SHUKEI_KBN { get; set; }
    }
    public class UdtDaishoBui : KUserDataTypeBase
    {
        public int? DAI_BUI_CD_KBN { get; set; }
        public int SHO_BUI_CD_KBN { get; set; }
    }
    public class UdtGaiyo1Inf : KUserDataTypeBase
    {
        public string KAI_KOSEI_CHIKA { get; set; }
        public string KAI_KOSEI_IPAN { get; set; }
        public string KAI_KOSEI_PH { get; set; }
        public string KOJI_NM { get; set; }
    }
    public class UdtGaiyo3KamokuInf : KUserDataTypeBase
    {
        public string KAMOKU_NM { get; set; }
        public int? NAIGAI_KBN { get; set; }
        public int? SHIAGE_KBN { get; set; }
    }
    public class UdtGaiyo3TypeInf : KUserDataTypeBase
    {
        public int? TYPE_NO { get; set; }
        public string TYPE_NM { get; set; }
        public int? TYPE_SU { get; set; }
    }
    public class UdtHashiraGataInf : KUserDataTypeBase
    {
        public int? HASHIRA_GATA_NO { get; set; }
        public decimal? HABA { get; set; }
        public decimal? OKUYUKI { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public int? HASHIRA_NO { get; set; }
    }
    public class UdtHeyaKeijoInf : KUserDataTypeBase
    {
        public int? HEYA_NO { get; set; }
        public int? KEIJO_CD { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
    }
    public class UdtHeyaNm : KUserDataTypeBase
    {
        public int? HEYA_CD_KBN { get; set; }
        public string HEYA_NM { get; set; }
    }
    public class UdtHeyaTypeNm : KUserDataTypeBase
    {
        public int? HEYA_TYPE_CD_KBN { get; set; }
        public string HEYA_TYPE_NM { get; set; }
    }
    public class UdtInsatsuInf : KUserDataTypeBase
    {
        public bool? BUI_SHU_CMP_FLG { get; set; }
        public int? BUI_CD_E { get; set; }
        public int? BUI_CD_S { get; set; }
        public int? SHORI_KBN { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
    }
    public class UdtInsatsuJun : KUserDataTypeBase
    {
        public int? NARABI_JUN { get; set; }
    }
    public class UdtKaiKoseiInf : KUserDataTypeBase
    {
        public string KAI_CD { get; set; }
        public string KAI_NM { get; set; }
        public int? NARABI_JUN { get; set; }
    }
    public class UdtKamokuKagamiInf : KUserDataTypeBase
    {
        public int? KAMOKU_CD { get; set; }
    }
    public class UdtKamokuKaiKagamiInf : KUserDataTypeBase
    {
        public int? KAMOKU_CD { get; set; }
        public string KAI_CD { get; set; }
    }
    public class UdtKamokuKaiShukeiBeshi : KUserDataTypeBase
    {
        public int? KAMOKU_CD { get; set; }
        public string KAI_CD { get; set; }
    }
    public class UdtKamokuKaiShukeiInf : KUserDataTypeBase
    {
        public int? KAMOKU_CD { get; set; }
        public string KAI_CD { get; set; }
    }
    public class UdtKamokuNm : KUserDataTypeBase
    {
        public int? KAMOKU_CD_KBN { get; set; }
        public string KAMOKU_NM { get; set; }
    }
    public class UdtKamokuShukeiBeshi : KUserDataTypeBase
    {
        public int? KAMOKU_CD { get; set; }
    }
    public class UdtKamokuShukeiInf : KUserDataTypeBase
    {
        public int? KAMOKU_CD { get; set; }
    }
    public class UdtKikakuNm : KUserDataTypeBase
    {
        public int? KAMOKU_CD_KBN { get; set; }
        public int? KIKAKU_NM_CD_KBN { get; set; }
        public string KIKAKU_NM { get; set; }
    }
    public class UdtMainusBui : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public int MINUS_BUI_CD_KBN { get; set; }
    }
    public class UdtMemoryBukenInf : KUserDataTypeBase
    {
        public int? MEMORY_NO { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public string ZUMEN_FILE_NM { get; set; }
        public string MEMORY_SHIKI { get; set; }
        public int? BUI_CD_KBN { get; set; }
        public string SHIKI { get; set; }
    }
    public class UdtMemoryShiki : KUserDataTypeBase
    {
        public int? MEMORY_NO { get; set; }
        public string SHIKI { get; set; }
    }
    public class UdtMokuzaiHeyaInf : KUserDataTypeBase
    {
        public int? HEYA_NO { get; set; }
        public string HEYA_NM { get; set; }
        public string KAI_CD { get; set; }
        public int? MOKUZAI_HEYA_NO { get; set; }
    }
    public class UdtMokuzaiHontaiInf : KUserDataTypeBase
    {
        public int? MOKUZAI_NO { get; set; }
        public string KEISAN_SHIKI { get; set; }
        public int? MOKUZAI_CD { get; set; }
        public int? MOKUZAI_HEYA_NO { get; set; }
        public string MOKUZAI_NM { get; set; }
        public decimal? SURYO { get; set; }
        public string TANI_NM { get; set; }
        public int? HONTAI_NO { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
    }
    public class UdtMokuzaiHontaiKikakuInf : KUserDataTypeBase
    {
        public int? MOKUZAI_NO { get; set; }
        public int? NARABI_JUN { get; set; }
        public string KIKAKU_NM { get; set; }
        public int? MOKUZAI_CD { get; set; }
        public int? HONTAI_NO { get; set; }
        public string KIKAKU_NM_JODAN { get; set; }
        public int? MOKUZAI_HEYA_NO { get; set; }
    }
    public class UdtMokuzaiTosoInf : KUserDataTypeBase
    {
        public int? TOSO_NO { get; set; }
        public int? MOKUZAI_HEYA_NO { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
    }
    public class UdtMokuzaiTosoKikakuInf : KUserDataTypeBase
    {
        public int? TOSO_NO { get; set; }
        public int? NARABI_JUN { get; set; }
        public string KIKAKU_NM_JODAN { get; set; }
        public int? MOKUZAI_HEYA_NO { get; set; }
    }
    public class UdtNaigaiNm : KUserDataTypeBase
    {
        public int? NAIGAI_KBN { get; set; }
        public string NAIGAI_NM { get; set; }
    }
    public class UdtPrintJunSeteiInf : KUserDataTypeBase
    {
        public int? NARABI_JUN { get; set; }
        public int? PRINT_JUN { get; set; }
        public int? SHORI_KBN { get; set; }
    }
    public class UdtProofErrorInf : KUserDataTypeBase
    {
        public int? ERR_CD { get; set; }
        public string ERR_NM { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
    }
    public class UdtRepCheck : KUserDataTypeBase
    {
        public int? CHECK_NO { get; set; }
    }
    public class UdtSaimokuInf : KUserDataTypeBase
    {
        public int? SAIMOKU_NO { get; set; }
        public bool? MOKUZAI_HIROI_TAISHO_FLG { get; set; }
        public int? SAIMOKU_CD { get; set; }
        public string SAIMOKU_NM { get; set; }
        public bool? SHIAGE_LIST_TAISHO_FLG { get; set; }
        public bool? TATEGU_HIROI_TAISHO_FLG { get; set; }
        public int? BUI_CD_KBN { get; set; }
        public int? KIDO_KBN { get; set; }
        public int? NAIGAI_KBN { get; set; }
        public int? SAIMOKU_KBN { get; set; }
        public int? SHIAGE_KBN { get; set; }
    }
    public class UdtShiageHaitaSeigyo : KUserDataTypeBase
    {
        public int? BUI_CD_KBN { get; set; }
        public string USER_NM { get; set; }
        public int? SHORI_KBN { get; set; }
    }
    public class UdtShiageHeyaInf : KUserDataTypeBase
    {
        public string HEYA_NM { get; set; }
        public string KAI_CD { get; set; }
        public int? NAIGAI_KBN { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
        public int? SHIAGE_KBN { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public int? HEYA_NO { get; set; }
    }
    public class UdtShiageHeyaTeikeiInf : KUserDataTypeBase
    {
        public int? BUI_CD_KBN { get; set; }
        public int? NAIGAI_TYPE_KBN { get; set; }
        public string SHIAGE_CD { get; set; }
    }
    public class UdtShiageHiroiInf : KUserDataTypeBase
    {
        public int? BUI_CD_KBN { get; set; }
        public string SHIAGE_CD { get; set; }
        public string SHIAGE_CD_MOJIJUN { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
        public decimal? SURYO { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public string KEISAN_SHIKI { get; set; }
        public int? NAIGAI_KBN { get; set; }
        public int? SHIAGE_KBN { get; set; }
        public int? HIROI_NO { get; set; }
    }
    public class UdtShiageKbnNm : KUserDataTypeBase
    {
        public int? SHIAGE_KBN { get; set; }
        public string SHIAGE_KBN_NM { get; set; }
    }
    public class UdtShiageKbnSeteiInf : KUserDataTypeBase
    {
        public int? SHIAGE_KBN { get; set; }
        public string SHIAGE_KBN_NM { get; set; }
    }
    public class UdtShiageListB1 : KUserDataTypeBase
    {
        public string BASHO_NM { get; set; }
        public int? BUI_CD_KBN { get; set; }
        public int? EDA_NO { get; set; }
        public string SHIAGE_CD { get; set; }
        public string SHIAGE_CD_SORT { get; set; }
        public int? SHIAGE_LIST_NO { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public string TANI_NM { get; set; }
        public int? KAMOKU_CD_KBN { get; set; }
    }
    public class UdtShiageListB2Kikaku : KUserDataTypeBase
    {
        public string KIKAKU_NM_GEDAN { get; set; }
        public string KIKAKU_NM_JODAN { get; set; }
        public int? NARABI_JUN { get; set; }
        public int? SHIAGE_LIST_NO { get; set; }
    }
    public class UdtShiageNm : KUserDataTypeBase
    {
        public int? KAMOKU_CD_KBN { get; set; }
        public int? SHIAGE_NM_CD_KBN { get; set; }
        public string SHIAGE_NM { get; set; }
    }
    public class UdtShiageTypeLinkInf : KUserDataTypeBase
    {
        public int? TYPE_CD { get; set; }
        public string SHIAGE_CD { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
    }
    public class UdtShotBimInf : KUserDataTypeBase
    {
        public int? SHOT_NO { get; set; }
    }
    public class UdtShotBui : KUserDataTypeBase
    {
        public int? BUI_CD_KBN { get; set; }
        public string SHOT_BUI_CD { get; set; }
        public string SHOT_BUI_NM { get; set; }
    }
    public class UdtShotInf : KUserDataTypeBase
    {
        public int? SHOT_NO { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
        public string SHOT_NM { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
    }
    public class UdtShotKonkyoInf : KUserDataTypeBase
    {
        public int? SHOT_NO { get; set; }
        public string KEISAN_SHIKI { get; set; }
        public int? KONKYO_NO { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public string KONKYO { get; set; }
    }
    public class UdtShotZahyoBimInf : KUserDataTypeBase
    {
        public int? SHOT_NO { get; set; }
    }
    public class UdtShotZahyoInf : KUserDataTypeBase
    {
        public int? SHOT_NO { get; set; }
        public int? SHIAGE_HEYA_NO { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public int? ZAHYO_NO { get; set; }
        public decimal? ZAHYO_X { get; set; }
        public decimal? ZAHYO_Y { get; set; }
        public decimal? X { get; set; }
        public decimal? Y { get; set; }
    }
    public class UdtShukeiNm : KUserDataTypeBase
    {
        public int? SHUKEI_CD_KBN { get; set; }
        public string SHUKEI_NM { get; set; }
    }
    public class UdtShukeihyo : KUserDataTypeBase
    {
        public int? SHUKEIHYO_NO { get; set; }
    }
    public class UdtShukeihyoKikaku : KUserDataTypeBase
    {
        public int? SHUKEIHYO_NO { get; set; }
        public int? NARABI_JUN { get; set; }
    }
    public class UdtShumokuNm : KUserDataTypeBase
    {
        public int? SHUMOKU_CD_KBN { get; set; }
        public string SHUMOKU_NM { get; set; }
    }
    public class UdtTani : KUserDataTypeBase
    {
        public int TANI_CD { get; set; }
        public string TANI_NM { get; set; }
    }
    public class UdtTateguHontaiInf : KUserDataTypeBase
    {
        public decimal? HABA { get; set; }
        public bool? HABAKI_KETSUJO_FLG { get; set; }
        public string KASHO { get; set; }
        public int? NAIGAI_KBN { get; set; }
        public int? SHIAGE_KBN { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public decimal? TAKASA { get; set; }
        public int? TATEGU_KEIJO_TYPE_CD { get; set; }
        public int? TATEGU_KIGO_CD { get; set; }
        public decimal? ZOGEN_HABA { get; set; }
        public decimal? ZOGEN_TAKASA { get; set; }
        public string KAI_CD { get; set; }
        public int? TATEGU_SU { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public int? HYOJI_JUN { get; set; }
        public int? TATEGU_NO { get; set; }
    }
    public class UdtTateguHontaiKikakuInf : KUserDataTypeBase
    {
        public int? TATEGU_KIGO_CD { get; set; }
        public int? NARABI_JUN { get; set; }
        public string KIKAKU_NM { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public string KIKAKU_NM_JODAN { get; set; }
    }
    public class UdtTateguKaikoBimInf : KUserDataTypeBase
    {
        public int? TATEGU_KIGO_CD { get; set; }
    }
    public class UdtTateguKanren : KUserDataTypeBase
    {
        public bool? GARASU_FLG { get; set; }
        public int? NAIGAI_KBN { get; set; }
        public int? HONTAI_KAMOKU_CD_KBN { get; set; }
        public int? HONTAI_SHUKEI_CD_KBN { get; set; }
        public int? TATEGU_KEIJO_TYPE_CD { get; set; }
        public bool? HABAKI_KETSUJO_FLG { get; set; }
        public int? SHIAGE_NM_CD_KBN { get; set; }
        public int? KIKAKU_NM_CD_KBN { get; set; }
    }
    public class UdtTateguMawariInf : KUserDataTypeBase
    {
        public int? SHIAGE_HEYA_NO { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public int? TATEGU_KIGO_CD { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public decimal? SURYO { get; set; }
        public string TANI_NM { get; set; }
        public int? MAWARI_NO { get; set; }
        public int? BUI_CD_KBN { get; set; }
        public string SHIAGE_CD { get; set; }
        public int? TATEGU_NO { get; set; }
    }
    public class UdtTateguMawariKikakuInf : KUserDataTypeBase
    {
        public int? TATEGU_KIGO_CD { get; set; }
        public int? NARABI_JUN { get; set; }
        public string KIKAKU_NM { get; set; }
        public bool? TYPE_BETSU_FLG { get; set; }
        public string KIKAKU_NM_JODAN { get; set; }
        public int? MAWARI_NO { get; set; }
        public int? TATEGU_NO { get; set; }
    }
    public class UdtVersionInf : KUserDataTypeBase
    {
        public DateTime? UPDATE_DT { get; set; }
        public string VERSION_NO { get; set; }
        public int? CREATE_MAJOR_NO { get; set; }
        public int? CREATE_MINOR_NO { get; set; }
        public int? CREATE_REVISION_NO { get; set; }
    }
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
