/*
 * Holds two WsQueryBukenBase references, BaseMoto and BaseSaki, plus ShiageListFlg;
 * WsDockingSaimokuInf has the same three fields and two more flags.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsDockingFromToDBInf
    {
        public WsQueryBukenBase BaseMoto { get; set; }
        public WsQueryBukenBase BaseSaki { get; set; }
        public bool ShiageListFlg { get; set; }
    }
}
