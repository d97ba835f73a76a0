/*
 * Adds a single UdtPrintInf to WsQueryBukenBase.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsKamokuBetsuShukeiHyo : WsQueryBukenBase
    {
        public UdtPrintInf PrintInf { get; set; }
    }
}
