/*
 * Extends WsQueryKihon with a collection of UdtMstGakushuInf and an int ShoriKbn.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsGakushuMasterInf : WsQueryKihon
    {
        public IEnumerable<UdtMstGakushuInf> GakushuMasterInf { get; set; }
        public int ShoriKbn { get; set; }
    }
}
