/*
 * A basic-database request that carries ShiageKikakuKanrenzukeInf rows; DBConnection comes from
 * WsQueryKihon.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsShiageKikakuKanrenzukeInf : WsQueryKihon
    {
        public IEnumerable<UdtMstShiageKikakuKanrenzukeInf> ShiageKikakuKanrenzukeInf { get; set; }
    }
}
