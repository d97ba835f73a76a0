/*
 * Holds three int codes and no name strings: a group code plus SHIAGE_NM_KAMOKU_CD_KBN and
 * SHIAGE_NM_CD_KBN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>仕上名称グループと仕上名称の関連付け</summary>
    public class UdtMstShiageGrpShiageKanrenzukeInf : KUserDataTypeBase
    {
        public int SHIAGE_NM_GRP_CD_KBN { get; set; }
        public int SHIAGE_NM_KAMOKU_CD_KBN { get; set; }
        public int SHIAGE_NM_CD_KBN { get; set; }
    }
}
