/*
 * A project-database request that carries one UdtKamokuBetsuShukeiInf object beside the inherited
 * BukenName.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryNaigaiShiageList : WsQueryBukenBase
    {
        public UdtKamokuBetsuShukeiInf KamokuBetsuShukeiInf { get; set; }
    }
}
