/*
 * Filled by GetShiageHiroiDataT: HeyaList comes from ReadShiageHeyaShuKeyList and HiroiList from
 * ReadShiageHiroiKeyList, and both reads are keyed by the request's DstKey.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    /// <summary>各室拾いの取得結果</summary>
    public class WsQueryShiageHiroiInfoResult
    {
        public IEnumerable<UdtShiageHeyaInf> HeyaList { get; set; }
        public IEnumerable<UdtShiageHiroiInf> HiroiList { get; set; }
    }
}
