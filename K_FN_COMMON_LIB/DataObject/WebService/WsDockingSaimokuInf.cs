/*
 * Holds the WsQueryBukenBase references BaseMoto and BaseSaki plus three bools, MokuzaiHiroiFlg,
 * ShiageListFlg and TateguHiroiFlg, each false when unset.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsDockingSaimokuInf
    {
        public WsQueryBukenBase BaseMoto { get; set; }
        public WsQueryBukenBase BaseSaki { get; set; }
        public bool MokuzaiHiroiFlg { get; set; }
        public bool ShiageListFlg { get; set; }
        public bool TateguHiroiFlg { get; set; }
    }
}
