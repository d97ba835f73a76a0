/*
 * Pairs an int SHUMOKU_CD_KBN with a SHUMOKU_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>種目名称</summary>
    public class UdtMstShumokuNmInf : KUserDataTypeBase
    {
        public int SHUMOKU_CD_KBN { get; set; }
        public string SHUMOKU_NM { get; set; }
    }
}
