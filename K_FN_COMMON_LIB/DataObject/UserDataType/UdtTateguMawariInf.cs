using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguMawariInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public int MAWARI_NO { get; set; }
        public string SHIAGE_CD { get; set; }
        public int TATEGU_NO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
