using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtSaimokuInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public int KIDO_KBN { get; set; }
        public int NAIGAI_KBN { get; set; }
        public int SAIMOKU_KBN { get; set; }
        public string SAIMOKU_NM { get; set; }
        public int SAIMOKU_NO { get; set; }
        public int SHIAGE_KBN { get; set; }
    }
}
