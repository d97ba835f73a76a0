using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBuiShukeiYokoInf : KUserDataTypeBase
    {
        public int YOKOJIKU_NO { get; set; }
    }
}
