/*
 * Extends WsQueryKihon with a BukenFolderpath, a CompressionFile byte array, FunctionFlg and a
 * UdtBukenInf in TaishoBukenInf. WsBukenOperationInfSplit repeats these fields and adds more.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBukenOperationInf : WsQueryKihon
    {
        public string BukenFolderpath { get; set; }
        public byte[] CompressionFile { get; set; }
        public bool FunctionFlg { get; set; }
        public UdtBukenInf TaishoBukenInf { get; set; }
    }
}
