/*
 * Holds nine settings: three _DB strings, three SHUKEI_KBN ints and three SHIAGE_DEF ints that may
 * be null.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstComOptionInf : KUserDataTypeBase
    {
        public int COM_GAIBU_SHIAGE_SHUKEI_KBN { get; set; }
        public string COM_KIHON_INF_DB { get; set; }
        public string COM_MEISHO_MST_DB { get; set; }
        public int COM_NAIBU_SHIAGE_SHUKEI_KBN { get; set; }
        /// <summary>
        /// The SHIAGE_DEF values are nullable, unlike the SHUKEI_KBN ints, so each of them can be
        /// absent.
        /// </summary>
        public int? COM_SHIAGE_DEF_GAIBU { get; set; }
        public int? COM_SHIAGE_DEF_NAIBU { get; set; }
        public int? COM_SHIAGE_DEF_ZATSU { get; set; }
        public string COM_SHIAGE_LIST_DB { get; set; }
        public int COM_ZATSU_SHIAGE_SHUKEI_KBN { get; set; }
    }
}
