/*
 * Declares a WCF contract of nine POST operations, each taking one request object and returning a
 * bool the caller can test, unlike the void operations of the setting contracts. The
 * WriteShiageMeishoList and WriteKikakuMeishoList operations are not here; they sit in
 * IZ130_ShiageKikaku with the same bool shape.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>Z040_MeishoMaster インターフェース定義</summary>
    [ServiceContract]
    public interface IZ040_MeishoMaster
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteShumokuMeishoList(WsMstShumokuNmInf shumokuNm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteKamokuMeishoList(WsMstKamokuNmInf kamokuNm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteBuiMeishoList(WsMstBuiNmInf buiNm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteShukeiMeishoList(WsMstShukeiNmInf shukeiNm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteHeyaTypeMeishoList(WsMstHeyaTypeNmInf typeNm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteHeyaMeishoList(WsMstHeyaNmInf heyaNm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteBashoMeishoList(WsMstBashoNmInf bashoNm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteShiageKbnMeishoList(WsMstShiageKbnNmInf shiageKbnNm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteNaigaiMeishoList(WsMstNaigaiNmInf naigaiNm);
    }
}
