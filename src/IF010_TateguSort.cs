/*
 * Offers a single POST operation that takes a WsTateguSortCondition and returns no data to the
 * caller.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>F010_TateguSort インターフェース定義</summary>
    [ServiceContract]
    public interface IF010_TateguSort
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void ExecuteSortingTateguList(WsTateguSortCondition wsTateguSortCondition);
    }
}
