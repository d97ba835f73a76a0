using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMokuzaiTosoInf : KUserDataTypeBase
    {
        public int TOSO_NO { get; set; }
    }
}
