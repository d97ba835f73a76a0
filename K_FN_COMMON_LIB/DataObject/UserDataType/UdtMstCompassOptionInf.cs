/*
 * Pairs a FILE_NM string with an int SHUKEI_KBN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstCompassOptionInf : KUserDataTypeBase
    {
        public string FILE_NM { get; set; }
        public int SHUKEI_KBN { get; set; }
    }
}
