/*
 * Holds three int codes and no names, and SHIAGE_NM_KAMOKU_CD_KBN and SHIAGE_NM_CD_KBN are named
 * as in UdtMstShiageGrpShiageKanrenzukeInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>仕上名称と規格名称の関連付け</summary>
    public class UdtMstShiageKikakuKanrenzukeInf : KUserDataTypeBase
    {
        public int SHIAGE_NM_KAMOKU_CD_KBN { get; set; }
        public int SHIAGE_NM_CD_KBN { get; set; }
        public int KIKAKU_NM_CD_KBN { get; set; }
    }
}
