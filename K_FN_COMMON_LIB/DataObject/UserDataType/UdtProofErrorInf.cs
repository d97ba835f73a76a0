using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtProofErrorInf : KUserDataTypeBase
    {
        public int ERROR_NO { get; set; }
    }
}
