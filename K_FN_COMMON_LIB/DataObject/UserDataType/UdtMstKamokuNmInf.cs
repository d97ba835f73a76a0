/*
 * Pairs an int KAMOKU_CD_KBN with a KAMOKU_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>科目名称</summary>
    public class UdtMstKamokuNmInf : KUserDataTypeBase
    {
        public int KAMOKU_CD_KBN { get; set; }
        public string KAMOKU_NM { get; set; }
    }
}
