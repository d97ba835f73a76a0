/*
 * A project-database request that carries RoomList, made of the same UdtShiageHeyaInf rows that
 * WsQueryShiageHiroiInfoResult returns in HeyaList.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryShiageRoomListWrite : WsQueryBukenBase
    {
        public IEnumerable<UdtShiageHeyaInf> RoomList { get; set; }
    }
}
