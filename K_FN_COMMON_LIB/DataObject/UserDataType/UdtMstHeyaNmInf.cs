/*
 * Pairs an int HEYA_CD_KBN code with a HEYA_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>室名称</summary>
    public class UdtMstHeyaNmInf : KUserDataTypeBase
    {
        public int HEYA_CD_KBN { get; set; }
        public string HEYA_NM { get; set; }
    }
}
