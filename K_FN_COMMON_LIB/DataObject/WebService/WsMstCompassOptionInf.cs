/*
 * Adds a single UdtMstCompassOptionInf to WsQueryBukenBase.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsMstCompassOptionInf : WsQueryBukenBase
    {
        public UdtMstCompassOptionInf MstCompassOptionInf { get; set; }
    }
}
