/*
 * Repeats every field of WsBukenOperationInf and adds SplitCount and a Ver9CompressionFile flag.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBukenOperationInfSplit : WsQueryKihon
    {
        public string BukenFolderpath { get; set; }
        public byte[] CompressionFile { get; set; }
        public bool FunctionFlg { get; set; }
        /// <summary>
        /// A nullable long, so null is kept apart from a count of 0.
        /// </summary>
        public long? SplitCount { get; set; }
        public UdtBukenInf TaishoBukenInf { get; set; }
        public bool Ver9CompressionFile { get; set; }
    }
}
