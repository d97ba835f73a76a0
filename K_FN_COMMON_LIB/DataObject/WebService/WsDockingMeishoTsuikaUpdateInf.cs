/*
 * Holds a WsQueryBukenBase reference and MeishoTsuikaUwagakiFlg, which is an int rather than a
 * bool.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsDockingMeishoTsuikaUpdateInf
    {
        public WsQueryBukenBase DockingSakiQueryBukenBase { get; set; }
        public int MeishoTsuikaUwagakiFlg { get; set; }
    }
}
