using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstUserInf : KUserDataTypeBase
    {
        public int USER_CD { get; set; }
        public string USER_NM { get; set; }
    }
}
