/*
 * Extends WsQueryBukenBase with a MeishoMasterName string and four ints: KamokuCodeKbn,
 * ShiageMeishoCodeKbn, ShiageMeishoGrpCodeKbn and ShoriKubun.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsMeishoMasterComInf : WsQueryBukenBase
    {
        /// <summary>
        /// Non-nullable here, unlike the int? KamokuCodeKbn in WsMeishoMasterInf.
        /// </summary>
        public int KamokuCodeKbn { get; set; }
        public string MeishoMasterName { get; set; }
        public int ShiageMeishoCodeKbn { get; set; }
        public int ShiageMeishoGrpCodeKbn { get; set; }
        public int ShoriKubun { get; set; }
    }
}
