/*
 * Extends WsQueryBukenBase with SaimokuFlg, ShiageKbnSettingFlg and an int ShoriKbn.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsDockingShiageListInf : WsQueryBukenBase
    {
        public bool SaimokuFlg { get; set; }
        public bool ShiageKbnSettingFlg { get; set; }
        public int ShoriKbn { get; set; }
    }
}
