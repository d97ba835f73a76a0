using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstCompassOptionInf : KUserDataTypeBase
    {
        public int OPT_CD { get; set; }
        public string OPT_VALUE { get; set; }
    }
}
