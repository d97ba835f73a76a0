/*
 * A project-database request whose four members are all strings, including HaitaKbn, which is an
 * int in WsShiageListBuiRecHaita and WsShiageListKikaku.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsZumenHaitaCheck : WsQueryBukenBase
    {
        public string CheckHeyaName { get; set; }
        public string CheckKaihoKbn { get; set; }
        public string HaitaKbn { get; set; }
        public string SystemUserName { get; set; }
    }
}
