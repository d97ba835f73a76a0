/*
 * A project-database request that carries TateguKanrenMasterInf rows; DBConnection and BukenName
 * come from WsQueryBukenBase.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsMstTateguKanrenInf : WsQueryBukenBase
    {
        public IEnumerable<UdtMstTateguKanrenInf> TateguKanrenMasterInf { get; set; }
    }
}
