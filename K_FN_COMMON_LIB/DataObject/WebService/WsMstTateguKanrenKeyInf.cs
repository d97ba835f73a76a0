/*
 * A project-database request with two flags and four integer codes beside the inherited BukenName;
 * members left unset stay false or 0.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsMstTateguKanrenKeyInf : WsQueryBukenBase
    {
        public bool GlassFlag { get; set; }
        public bool HabakiKetujoFlag { get; set; }
        public int KamokuCodeKbn { get; set; }
        public int NaigaiKbn { get; set; }
        public int ShukeiCode { get; set; }
        public int TateguKeijoType { get; set; }
    }
}
