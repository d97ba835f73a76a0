/*
 * A reply that holds HontaiList, MawariList and KikakuMawariList; it has no base class, so it
 * carries no connection or BukenName.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryTateguReferenceResult
    {
        public IEnumerable<UdtTateguHontaiInf> HontaiList { get; set; }
        public IEnumerable<UdtTateguMawariKikakuInf> KikakuMawariList { get; set; }
        public IEnumerable<UdtTateguMawariInf> MawariList { get; set; }
    }
}
