/*
 * A basic-database request that carries four Sugatazu master lists, for hontai, hontai kikaku,
 * mawari and mawari kikaku rows, each with its own element type.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using System.Collections.Generic;
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsSugatazuMasterInf : WsQueryKihon
    {
        public IEnumerable<UdtMstSugatazuHontaiInf> SugatazuHontaiInf { get; set; }
        public IEnumerable<UdtMstSugatazuHontaiKikakuInf> SugatazuHontaiKikakuInf { get; set; }
        public IEnumerable<UdtMstSugatazuMawariInf> SugatazuMawariInf { get; set; }
        public IEnumerable<UdtMstSugatazuMawariKikakuInf> SugatazuMawariKikakuInf { get; set; }
    }
}
