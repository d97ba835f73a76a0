/*
 * A project-database request with BUI_S, BUI_E, BUI_CD_KBN, SHORI_KBN, SHIAGE_CD_SORT and
 * REFERENCE_DB_FLG; when unset, the ints are 0, the flag is false and the string is null.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryShiageList : WsQueryBukenBase
    {
        public int BUI_CD_KBN { get; set; }
        public int BUI_E { get; set; }
        public int BUI_S { get; set; }
        public bool REFERENCE_DB_FLG { get; set; }
        public string SHIAGE_CD_SORT { get; set; }
        public int SHORI_KBN { get; set; }
    }
}
