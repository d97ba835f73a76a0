/*
 * A project-database request with integer HaitaKbn and ShoriKbn, Moto and Saki BuiCdKbn codes, and
 * UserNm.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsShiageListBuiRecHaita : WsQueryBukenBase
    {
        public int HaitaKbn { get; set; }
        public int MotoBuiCdKbn { get; set; }
        public int SakiBuiCdKbn { get; set; }
        public int ShoriKbn { get; set; }
        public string UserNm { get; set; }
    }
}
