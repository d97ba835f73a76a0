/*
 * Extends WsQueryBukenBase with a collection of UdtGaiyo3KamokuInf and one UdtMstComOptionInf, the
 * same option type that WsGaiyo1Inf carries.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsGaiyo3KamokuInf : WsQueryBukenBase
    {
        public IEnumerable<UdtGaiyo3KamokuInf> Gaiyo3KamokuInf { get; set; }
        public UdtMstComOptionInf UdtMstComOptionInf { get; set; }
    }
}
