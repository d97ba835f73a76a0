/*
 * Pairs an int BASHO_CD_KBN with a BASHO_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>場所名称</summary>
    public class UdtMstBashoNmInf : KUserDataTypeBase
    {
        public int BASHO_CD_KBN { get; set; }
        public string BASHO_NM { get; set; }
    }
}
