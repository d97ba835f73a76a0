/*
 * Extends WsQueryBukenBase with a nullable KamokuCodeKbn, a MeishoMasterName and an int ShoriKbn,
 * and nests a SHORI_KBN enum whose values run from 0 to 4.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsMeishoMasterInf : WsQueryBukenBase
    {
        public int? KamokuCodeKbn { get; set; }
        public string MeishoMasterName { get; set; }
        /// <summary>
        /// This is a plain int, not SHORI_KBN, so callers cast the enum; for example,
        /// (int)SHORI_KBN.MEISHO_MASTER gives 1.
        /// </summary>
        public int ShoriKbn { get; set; }
        /// <summary>処理区分 (Z010_DataLoader.SHORI_KBN と同じ値; KETSUGO_MEI は名称マスタと物件の追加名称の結合)</summary>
        public enum SHORI_KBN { KETSUGO_MEI = 0, MEISHO_MASTER = 1, MEISHO_TSUIKA = 2, SHIAGE_HIROI = 3, SAIMOKU_COPY = 4 }
    }
}
