/*
 * A basic-database request that carries ShiageKbnNmInf rows with MeishoMasterName and ShoriKbn;
 * DBConnection is inherited from WsQueryKihon.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsMstShiageKbnNmInf : WsQueryKihon
    {
        public string MeishoMasterName { get; set; }
        public IEnumerable<UdtMstShiageKbnNmInf> ShiageKbnNmInf { get; set; }
        public int ShoriKbn { get; set; }
    }
}
