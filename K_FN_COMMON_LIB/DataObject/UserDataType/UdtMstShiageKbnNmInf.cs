using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstShiageKbnNmInf : KUserDataTypeBase
    {
        public int SHIAGE_KBN { get; set; }
        public string SHIAGE_KBN_NM { get; set; }
    }
}
