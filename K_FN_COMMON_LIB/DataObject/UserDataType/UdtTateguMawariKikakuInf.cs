using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguMawariKikakuInf : KUserDataTypeBase
    {
        public int TATEGU_KIGO_CD { get; set; }
        public int NARABI_JUN { get; set; }
    }
}
