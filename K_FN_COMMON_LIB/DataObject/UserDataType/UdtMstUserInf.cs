using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>ユーザー</summary>
    public class UdtMstUserInf : KUserDataTypeBase
    {
        public string USER_NM { get; set; }
    }
}
