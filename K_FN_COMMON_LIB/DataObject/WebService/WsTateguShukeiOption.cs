/*
 * Tategu shukei options with no base class; SunpoMarumeKeta is nullable, and the three flags
 * default to false.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsTateguShukeiOption
    {
        public bool KaiBetsuShukeiFlg { get; set; }
        public bool KikakuWHSunpoFlg { get; set; }
        public int? SunpoMarumeKeta { get; set; }
        public bool TateguKigoHenkan { get; set; }
    }
}
