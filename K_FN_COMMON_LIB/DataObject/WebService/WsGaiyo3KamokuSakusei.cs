/*
 * Adds a single int, ShukeiPatternKbn, to WsQueryBukenBase.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsGaiyo3KamokuSakusei : WsQueryBukenBase
    {
        public int ShukeiPatternKbn { get; set; }
    }
}
