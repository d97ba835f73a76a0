/*
 * A project-database request that carries shiage, kikaku and saimoku rows together with sort,
 * processing, Haita and user settings. SanshoMotoBukenName and SystemUserName are its string
 * members besides BukenName.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsShiageListKikaku : WsQueryBukenBase
    {
        public int BUI_CD_KBN { get; set; }
        public int CALL_KBN { get; set; }
        public int HaitaKbn { get; set; }
        public int HaitaShoriKbn { get; set; }
        /// <summary>
        /// HaitaStatus is an object and may be null, while HaitaKbn and HaitaShoriKbn are ints that
        /// default to 0 and NeedHaita defaults to false.
        /// </summary>
        public UdtHaitaStatus HaitaStatus { get; set; }
        public IEnumerable<UdtShiageListKikakuInf> KikakuList { get; set; }
        /// <summary>
        /// MOTO_BUI_CD_KBN and SAKI_BUI_CD_KBN are separate from BUI_CD_KBN;
        /// WsShiageListBuiRecHaita carries the same pair as MotoBuiCdKbn and SakiBuiCdKbn.
        /// </summary>
        public int MOTO_BUI_CD_KBN { get; set; }
        public bool NeedHaita { get; set; }
        public int SAKI_BUI_CD_KBN { get; set; }
        public string SHIAGE_CD_SORT { get; set; }
        public int SHORI_KBN { get; set; }
        public IEnumerable<UdtShiageListSaimokuInf> SaimokuInf { get; set; }
        public string SanshoMotoBukenName { get; set; }
        public IEnumerable<UdtShiageListInf> ShiageList { get; set; }
        public string SystemUserName { get; set; }
    }
}
