/*
 * A project-database request that carries two independent lists side by side,
 * BuibetsuHeyaShukeiList and BuibetsuHeyaShukeiKikakuList, each with its own element type.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryBuiBetsuHeyaShukeiKikaku : WsQueryBukenBase
    {
        public IEnumerable<UdtBuiBetsuHeyaShukeiKikakuInf> BuibetsuHeyaShukeiKikakuList { get; set; }
        public IEnumerable<UdtBuiBetsuHeyaShukeiInf> BuibetsuHeyaShukeiList { get; set; }
    }
}
