/*
 * The two request bases: WsQueryKihon holds DBConnection, and WsQueryBukenBase adds BukenName.
 */
using K_FN_COMMON_LIB.DataObject.DObject;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    /// <summary>基本情報DBへの要求</summary>
    public class WsQueryKihon
    {
        public DObjDBConnectionInfo DBConnection { get; set; }
    }

    /// <summary>物件DBへの要求</summary>
    public class WsQueryBukenBase : WsQueryKihon
    {
        /// <summary>
        /// When no dataBaseName is given, getDataBaseAccess opens DB_KIHON if this is null or
        /// equals DB_KIHON, and otherwise DB_PREFIX plus this name.
        /// </summary>
        public string BukenName { get; set; }
    }
}
