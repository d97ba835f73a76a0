using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstTateguKanrenInf : KUserDataTypeBase
    {
        public int TATEGU_KEIJO_TYPE_CD { get; set; }
    }
}
