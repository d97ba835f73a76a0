using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMokuzaiHontaiInf : KUserDataTypeBase
    {
        public int MOKUZAI_NO { get; set; }
    }
}
