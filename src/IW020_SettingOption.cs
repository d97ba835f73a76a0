/*
 * Declares a WCF contract of two POST operations. WriteMstComOptionInf sends a WsMstComOptionInf
 * and gets nothing back. ReadDBName turns a WsFolderTypeInf into code/name string pairs.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.ViewModel;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>W020_SettingOption インターフェース定義</summary>
    [ServiceContract]
    public interface IW020_SettingOption
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteMstComOptionInf(WsMstComOptionInf comOptionInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        ObservableCollection<VmCodeNamePair<string, string>> ReadDBName(WsFolderTypeInf folderTypeInf);
    }
}
