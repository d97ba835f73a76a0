/*
 * Holds options with no base class. The five int? options can each be left null, which is kept
 * apart from any real value, while the two bools read false when unset.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBuiShukeiOption
    {
        public int? BashoNmOut { get; set; }
        public bool KikakuFukusuOutFlg { get; set; }
        public bool KuhakuColumFlg { get; set; }
        public int? ShiageCdSort { get; set; }
        public int? ShiageListOutColumns { get; set; }
        public int? ShiageListOutJun { get; set; }
        public bool SuryoKuhakuGyoFlg { get; set; }
    }
}
