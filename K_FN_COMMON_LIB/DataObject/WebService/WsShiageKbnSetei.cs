/*
 * A project-database request that carries ShiageKbnSetei rows plus common settings for Gaibu,
 * Naibu and Zatsu: each has one SHIAGE_SHUKEI_KBN integer and one nullable SHIAGE_DEF value.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsShiageKbnSetei : WsQueryBukenBase
    {
        public int COM_GAIBU_SHIAGE_SHUKEI_KBN { get; set; }
        public int COM_NAIBU_SHIAGE_SHUKEI_KBN { get; set; }
        /// <summary>
        /// The three DEF values are nullable, so null stays distinct from 0; the three SHUKEI_KBN
        /// values fall back to 0 when unset.
        /// </summary>
        public int? COM_SHIAGE_DEF_GAIBU { get; set; }
        public int? COM_SHIAGE_DEF_NAIBU { get; set; }
        public int? COM_SHIAGE_DEF_ZATSU { get; set; }
        public int COM_ZATSU_SHIAGE_SHUKEI_KBN { get; set; }
        public IEnumerable<UdtShiageKbnSeteiInf> ShiageKbnSetei { get; set; }
    }
}
