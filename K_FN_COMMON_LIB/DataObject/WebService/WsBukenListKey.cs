/*
 * Adds BukenFolder and UserName strings to WsQueryBukenBase.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBukenListKey : WsQueryBukenBase
    {
        public string BukenFolder { get; set; }
        public string UserName { get; set; }
    }
}
