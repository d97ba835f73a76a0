/*
 * Pairs an int USER_NO with a USER_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstUserInf : KUserDataTypeBase
    {
        public string USER_NM { get; set; }
        public int USER_NO { get; set; }
    }
}
