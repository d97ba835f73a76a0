using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMokuzaiHeyaInf : KUserDataTypeBase
    {
        public int HEYA_NO { get; set; }
    }
}
