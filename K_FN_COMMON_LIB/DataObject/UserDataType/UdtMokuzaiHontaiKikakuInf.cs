using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMokuzaiHontaiKikakuInf : KUserDataTypeBase
    {
        public string KIKAKU_NM { get; set; }
        public int MOKUZAI_CD { get; set; }
        public int NARABI_JUN { get; set; }
    }
}
