/*
 * Extends WsQueryKihon with a collection of UdtMstBashoNmInf, a MeishoMasterName and an int
 * ShoriKbn, the same layout as WsMstBuiNmInf.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsMstBashoNmInf : WsQueryKihon
    {
        public IEnumerable<UdtMstBashoNmInf> BashoNmInf { get; set; }
        public string MeishoMasterName { get; set; }
        public int ShoriKbn { get; set; }
    }
}
