/*
 * Extends WsQueryBukenBase with a single collection of UdtGaiyo3TypeInf rows.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsGaiyo3TypeInf : WsQueryBukenBase
    {
        public IEnumerable<UdtGaiyo3TypeInf> Gaiyo3TypeInf { get; set; }
    }
}
