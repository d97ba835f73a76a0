/*
 * Pairs an InstanceName string with a FnCommonConstant.FOLDER_TYPE value.
 */
using K_FN_COMMON_LIB.Constant;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsFolderTypeInf
    {
        public string InstanceName { get; set; }
        public FnCommonConstant.FOLDER_TYPE Type { get; set; }
    }
}
