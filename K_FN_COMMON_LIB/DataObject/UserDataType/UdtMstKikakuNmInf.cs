using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstKikakuNmInf : KUserDataTypeBase
    {
        public int KIKAKU_CD { get; set; }
        public string KIKAKU_NM { get; set; }
        public int CD_KBN { get; set; }
        public int KAMOKU_CD_KBN { get; set; }
        public int KIKAKU_NM_CD { get; set; }
    }
}
