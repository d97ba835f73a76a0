/*
 * Declares a WCF contract of five POST operations. Four reads each take the same WsQueryBukenBase
 * and return one kind of row; WriteCalcOption returns nothing. Every operation has exactly one
 * parameter, which is what the default bare body style of WebInvoke allows for a POST body.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>W030_SettingCondition インターフェース定義</summary>
    [ServiceContract]
    public interface IW030_SettingCondition
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        ObservableCollection<UdtMstAutoBuiInf> ReadAutoBuiSeteiList(WsQueryBukenBase bukenBase);

        /// <summary>
        /// This read returns IEnumerable, where the other three reads here return
        /// ObservableCollection.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShotBuiInf> ReadShotBuiCodeSeteiList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        ObservableCollection<UdtMstMinusBuiInf> ReadMainusBuiSeteiList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        ObservableCollection<UdtMstDaiShoBuiInf> ReadDaiShoBuiTeigiList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteCalcOption(WsCalcOption calcOption);
    }
}
