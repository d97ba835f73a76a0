/*
 * A project-database request for a single room, RoomInf, with its ShiageListInf,
 * ShiageListKikakuInf and ShiageListSaimokuInf lists and an IsLearning flag that defaults to
 * false.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsRegisterShiageList : WsQueryBukenBase
    {
        public bool IsLearning { get; set; }
        public UdtShiageHeyaKeyInf RoomInf { get; set; }
        public IEnumerable<UdtShiageListInf> ShiageListInf { get; set; }
        public IEnumerable<UdtShiageListKikakuInf> ShiageListKikakuInf { get; set; }
        public IEnumerable<UdtShiageListSaimokuInf> ShiageListSaimokuInf { get; set; }
    }
}
