/*
 * Holds a KIKAKU_NM under three ints, TATEGU_KEIJO_TYPE_CD, MAWARI_NO and NARABI_JUN, and the
 * first two are named as in UdtMstSugatazuMawariInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>姿図廻り規格</summary>
    public class UdtMstSugatazuMawariKikakuInf : KUserDataTypeBase
    {
        public int TATEGU_KEIJO_TYPE_CD { get; set; }
        public int MAWARI_NO { get; set; }
        public int NARABI_JUN { get; set; }
        public string KIKAKU_NM { get; set; }
    }
}
