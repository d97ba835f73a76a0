/*
 * Extends WsQueryBukenBase with a single MoveTateList of UdtBuiShukeiTateInf rows.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBuibetsuTateInf : WsQueryBukenBase
    {
        public IEnumerable<UdtBuiShukeiTateInf> MoveTateList { get; set; }
    }
}
