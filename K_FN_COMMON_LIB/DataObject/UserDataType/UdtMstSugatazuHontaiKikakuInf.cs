/*
 * Holds a KIKAKU_NM with a NARABI_JUN under a TATEGU_KEIJO_TYPE_CD, which uses the same code name
 * as UdtMstSugatazuHontaiInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>姿図本体規格</summary>
    public class UdtMstSugatazuHontaiKikakuInf : KUserDataTypeBase
    {
        public int TATEGU_KEIJO_TYPE_CD { get; set; }
        public int NARABI_JUN { get; set; }
        public string KIKAKU_NM { get; set; }
    }
}
