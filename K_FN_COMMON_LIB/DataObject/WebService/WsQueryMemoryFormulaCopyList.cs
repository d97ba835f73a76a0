/*
 * A project-database request with ExcludeKey room keys, an integer RequestType and TypeBetsuFlag;
 * when unset, RequestType is 0 and the flag is false.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryMemoryFormulaCopyList : WsQueryBukenBase
    {
        public IEnumerable<UdtShiageHeyaKeyInf> ExcludeKey { get; set; }
        public int RequestType { get; set; }
        public bool TypeBetsuFlag { get; set; }
    }
}
