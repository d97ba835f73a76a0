/*
 * Holds eleven values: three _TAISHO_FLG bools, a SAIMOKU_NM string and seven int codes such as
 * SAIMOKU_NO, SAIMOKU_CD and BUI_CD_KBN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtSaimokuInf : KUserDataTypeBase
    {
        public int SAIMOKU_NO { get; set; }
        /// <summary>
        /// The three TAISHO flags are independent bools, so any combination of them, including all
        /// false, can be set.
        /// </summary>
        public bool MOKUZAI_HIROI_TAISHO_FLG { get; set; }
        public int SAIMOKU_CD { get; set; }
        public string SAIMOKU_NM { get; set; }
        public bool SHIAGE_LIST_TAISHO_FLG { get; set; }
        public bool TATEGU_HIROI_TAISHO_FLG { get; set; }
        public int BUI_CD_KBN { get; set; }
        public int KIDO_KBN { get; set; }
        public int NAIGAI_KBN { get; set; }
        public int SAIMOKU_KBN { get; set; }
        public int SHIAGE_KBN { get; set; }
    }
}
