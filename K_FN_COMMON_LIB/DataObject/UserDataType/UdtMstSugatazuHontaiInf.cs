/*
 * Pairs an int TATEGU_KEIJO_TYPE_CD with a SUGATAZU_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>姿図本体</summary>
    public class UdtMstSugatazuHontaiInf : KUserDataTypeBase
    {
        public int TATEGU_KEIJO_TYPE_CD { get; set; }
        public string SUGATAZU_NM { get; set; }
    }
}
