using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstNaigaiNmInf : KUserDataTypeBase
    {
        public int NAIGAI_KBN { get; set; }
        public string NAIGAI_NM { get; set; }
    }
}
