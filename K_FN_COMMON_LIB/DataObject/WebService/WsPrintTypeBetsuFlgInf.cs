/*
 * A project-database request that adds only the TypeBetsuFlg flag to WsQueryBukenBase.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsPrintTypeBetsuFlgInf : WsQueryBukenBase
    {
        public bool TypeBetsuFlg { get; set; }
    }
}
