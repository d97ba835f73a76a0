/*
 * Extends WsQueryBukenBase with the strings BaseUri, path and SystemUserName, plus four bools,
 * Kaishiji, RssFlg, Shot and Shuzen, each false when unset.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsCADMstData : WsQueryBukenBase
    {
        public string BaseUri { get; set; }
        public bool Kaishiji { get; set; }
        public bool RssFlg { get; set; }
        public bool Shot { get; set; }
        public bool Shuzen { get; set; }
        public string SystemUserName { get; set; }
        public string path { get; set; }
    }
}
