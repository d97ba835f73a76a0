/*
 * Pairs an int SHIAGE_NM_GRP_CD_KBN with a SHIAGE_NM_GRP_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>仕上名称グループ</summary>
    public class UdtMstShiageMeishoGrpInf : KUserDataTypeBase
    {
        public int SHIAGE_NM_GRP_CD_KBN { get; set; }
        public string SHIAGE_NM_GRP_NM { get; set; }
    }
}
