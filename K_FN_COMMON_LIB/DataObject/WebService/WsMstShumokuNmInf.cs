/*
 * A basic-database request that carries ShumokuNmInf rows with MeishoMasterName and ShoriKbn;
 * DBConnection comes from WsQueryKihon.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsMstShumokuNmInf : WsQueryKihon
    {
        public string MeishoMasterName { get; set; }
        public int ShoriKbn { get; set; }
        public IEnumerable<UdtMstShumokuNmInf> ShumokuNmInf { get; set; }
    }
}
