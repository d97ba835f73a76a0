/*
 * Holds a splitFile byte array and an endFlg bool, with no base class.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsCompressionBukenDBSplitInf
    {
        public bool endFlg { get; set; }
        public byte[] splitFile { get; set; }
    }
}
