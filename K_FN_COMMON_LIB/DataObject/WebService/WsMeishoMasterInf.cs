namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsMeishoMasterInf : WsQueryBukenBase
    {
        public int? KamokuCodeKbn { get; set; }
        public string MeishoMasterName { get; set; }
        public int ShoriKbn { get; set; }
        public enum SHORI_KBN { KETSUGO_MEI, MEISHO_MASTER, MEISHO_TSUIKA, SAIMOKU_COPY, SHIAGE_HIROI }
    }
}
