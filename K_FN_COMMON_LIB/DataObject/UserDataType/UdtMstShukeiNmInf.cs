/*
 * Pairs an int SHUKEI_CD_KBN with a SHUKEI_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>集計表名称</summary>
    public class UdtMstShukeiNmInf : KUserDataTypeBase
    {
        public int SHUKEI_CD_KBN { get; set; }
        public string SHUKEI_NM { get; set; }
    }
}
