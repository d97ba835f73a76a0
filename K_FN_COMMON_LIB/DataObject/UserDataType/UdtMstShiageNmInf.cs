/*
 * Holds SHIAGE_NM under two int codes, KAMOKU_CD_KBN and SHIAGE_NM_CD_KBN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>仕上名称 (科目ごと)</summary>
    public class UdtMstShiageNmInf : KUserDataTypeBase
    {
        public int KAMOKU_CD_KBN { get; set; }
        public int SHIAGE_NM_CD_KBN { get; set; }
        public string SHIAGE_NM { get; set; }
    }
}
