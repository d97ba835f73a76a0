/*
 * A project-database request with integer SortJokenKbn and TypeBetsuKbn, both 0 when unset.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsTateguSortCondition : WsQueryBukenBase
    {
        public int SortJokenKbn { get; set; }
        public int TypeBetsuKbn { get; set; }
    }
}
