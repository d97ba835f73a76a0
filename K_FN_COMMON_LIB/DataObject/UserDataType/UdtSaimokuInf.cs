using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtSaimokuInf : KUserDataTypeBase
    {
        public int SAIMOKU_NO { get; set; }
    }
}
