/*
 * Pairs an int HANYO_CD with a HANYO_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstHanyoNmInf : KUserDataTypeBase
    {
        public int HANYO_CD { get; set; }
        public string HANYO_NM { get; set; }
    }
}
