using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguMawariInf : KUserDataTypeBase
    {
        public int MAWARI_NO { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public int TATEGU_KIGO_CD { get; set; }
    }
}
