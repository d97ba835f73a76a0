/*
 * Holds a KAI_CD and KAI_NM string pair with an int NARABI_JUN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtKaiKoseiInf : KUserDataTypeBase
    {
        public string KAI_CD { get; set; }
        public string KAI_NM { get; set; }
        public int NARABI_JUN { get; set; }
    }
}
