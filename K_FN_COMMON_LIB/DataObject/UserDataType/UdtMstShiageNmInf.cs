using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstShiageNmInf : KUserDataTypeBase
    {
        public string SHIAGE_CD { get; set; }
        public string SHIAGE_NM { get; set; }
        public int CD_KBN { get; set; }
        public int KAMOKU_CD_KBN { get; set; }
        public int SHIAGE_NM_CD { get; set; }
    }
}
