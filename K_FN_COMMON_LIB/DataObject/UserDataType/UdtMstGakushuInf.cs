using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstGakushuInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
    }
}
