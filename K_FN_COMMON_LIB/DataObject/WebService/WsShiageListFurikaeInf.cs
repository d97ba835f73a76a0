/*
 * A project-database request that carries ShiageListFurikaeInf rows beside the inherited
 * BukenName.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsShiageListFurikaeInf : WsQueryBukenBase
    {
        public IEnumerable<UdtShiageListFurikaeInf> ShiageListFurikaeInf { get; set; }
    }
}
