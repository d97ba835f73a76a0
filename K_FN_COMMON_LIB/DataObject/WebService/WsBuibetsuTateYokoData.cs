/*
 * Extends WsQueryBukenBase with TateList and YokoList collections, UdtKaiKoseiInf and
 * UdtNumericInf collections, scalar codes, SystemUserName and the flags TYPE_BETSU_FLG and
 * UpdateUpdateOrderFlg.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBuibetsuTateYokoData : WsQueryBukenBase
    {
        public int BUI_CD_KBN { get; set; }
        /// <summary>
        /// A string, unlike the int BUI_CD_KBN, NAIGAI_KBN and SHIAGE_KBN next to it.
        /// </summary>
        public string IDO_HOKO_KBN { get; set; }
        public IEnumerable<UdtKaiKoseiInf> KaiKoseiInf { get; set; }
        public int NAIGAI_KBN { get; set; }
        public int SHIAGE_KBN { get; set; }
        /// <summary>
        /// An int here, whereas SHIAGE_CD is a string in the Udt types, so a value needs converting
        /// when it is moved between them.
        /// </summary>
        public int SHIAGE_LIST_SHIAGE_CD { get; set; }
        public string SystemUserName { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
        public IEnumerable<UdtBuiShukeiTateInf> TateList { get; set; }
        public bool UpdateUpdateOrderFlg { get; set; }
        public IEnumerable<UdtBuiShukeiYokoInf> YokoList { get; set; }
        public IEnumerable<UdtNumericInf> YokojikuNoInf { get; set; }
    }
}
