/*
 * Holds KIKAKU_NM under two int codes, KAMOKU_CD_KBN and KIKAKU_NM_CD_KBN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>規格名称 (科目ごと)</summary>
    public class UdtMstKikakuNmInf : KUserDataTypeBase
    {
        public int KAMOKU_CD_KBN { get; set; }
        public int KIKAKU_NM_CD_KBN { get; set; }
        public string KIKAKU_NM { get; set; }
    }
}
