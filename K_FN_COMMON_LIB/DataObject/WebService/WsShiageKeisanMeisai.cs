/*
 * A project-database request that carries MeisaiData rows with SplitCount, TypeBetsuFlg and
 * UserNm; SplitCount is 0 and the flag is false when unset.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsShiageKeisanMeisai : WsQueryBukenBase
    {
        public IEnumerable<UdtShiageKeisanMeisaiInf> MeisaiData { get; set; }
        public int SplitCount { get; set; }
        public bool TypeBetsuFlg { get; set; }
        public string UserNm { get; set; }
    }
}
