/*
 * Pairs an int HEYA_TYPE_CD_KBN with a HEYA_TYPE_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>室タイプ名称</summary>
    public class UdtMstHeyaTypeNmInf : KUserDataTypeBase
    {
        public int HEYA_TYPE_CD_KBN { get; set; }
        public string HEYA_TYPE_NM { get; set; }
    }
}
