/*
 * A reply of three lists, HiroiList, KikakuList and ShiageList; it has no base class, so it
 * carries no DBConnection or BukenName.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryOneRoomSummaryInfoResult
    {
        public IEnumerable<UdtShiageHiroiInf> HiroiList { get; set; }
        public IEnumerable<UdtShiageListKikakuInf> KikakuList { get; set; }
        public IEnumerable<UdtShiageListInf> ShiageList { get; set; }
    }
}
