/*
 * A project-database request that names rooms by a Key list of UdtShiageHeyaKeyInf.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryMemoryFormulaCopyData : WsQueryBukenBase
    {
        public IEnumerable<UdtShiageHeyaKeyInf> Key { get; set; }
    }
}
