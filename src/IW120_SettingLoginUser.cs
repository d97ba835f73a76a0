/*
 * Declares a WCF contract of three POST operations. Two reads are keyed by the same WsQueryKihon,
 * one giving UdtMstUserInf rows and the other UdtSystemLoginInf rows. WriteUserList sends a
 * WsUserList and returns nothing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>W120_SettingLoginUser インターフェース定義</summary>
    [ServiceContract]
    public interface IW120_SettingLoginUser
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        ObservableCollection<UdtMstUserInf> ReadUserList(WsQueryKihon wsQueryKihon);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteUserList(WsUserList wsUserList);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtSystemLoginInf> ReadLoginUserList(WsQueryKihon wsQueryKihon);
    }
}
