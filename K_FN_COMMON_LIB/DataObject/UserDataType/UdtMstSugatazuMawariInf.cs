/*
 * Holds a SHIAGE_NM under two ints, TATEGU_KEIJO_TYPE_CD and MAWARI_NO.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>姿図廻り</summary>
    public class UdtMstSugatazuMawariInf : KUserDataTypeBase
    {
        public int TATEGU_KEIJO_TYPE_CD { get; set; }
        public int MAWARI_NO { get; set; }
        public string SHIAGE_NM { get; set; }
    }
}
