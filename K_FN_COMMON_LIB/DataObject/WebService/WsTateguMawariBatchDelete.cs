/*
 * A project-database request with two flags, TateguMawariFlg and TypeTateguMawariFlag.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsTateguMawariBatchDelete : WsQueryBukenBase
    {
        public bool TateguMawariFlg { get; set; }
        public bool TypeTateguMawariFlag { get; set; }
    }
}
