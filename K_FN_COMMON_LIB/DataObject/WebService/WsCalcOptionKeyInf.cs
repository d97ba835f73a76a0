/*
 * Extends WsQueryBukenBase with three ints: OPT_CD, OPT_KBN and SHORI_KBN.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsCalcOptionKeyInf : WsQueryBukenBase
    {
        public int OPT_CD { get; set; }
        public int OPT_KBN { get; set; }
        public int SHORI_KBN { get; set; }
    }
}
