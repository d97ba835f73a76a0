using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstHeyaTypeNmInf : KUserDataTypeBase
    {
        public int HEYA_TYPE_CD { get; set; }
        public string HEYA_TYPE_NM { get; set; }
    }
}
