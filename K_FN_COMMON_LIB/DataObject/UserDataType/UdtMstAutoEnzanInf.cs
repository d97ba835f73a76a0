/*
 * Pairs an int ENZAN_CD with an ENZAN_SHIKI string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstAutoEnzanInf : KUserDataTypeBase
    {
        public int ENZAN_CD { get; set; }
        public string ENZAN_SHIKI { get; set; }
    }
}
