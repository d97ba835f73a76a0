/*
 * A project-database request that selects rooms by RoomKey, the same UdtShiageHeyaKeyInf key type
 * that several other requests use.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryOneRoomSummaryInfo : WsQueryBukenBase
    {
        public IEnumerable<UdtShiageHeyaKeyInf> RoomKey { get; set; }
    }
}
