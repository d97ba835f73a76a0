/*
 * Extends WsQueryBukenBase with a BukenFolderpath, a CompressionFile byte array, FolderInfoContent
 * text and completeFlg, plus two List<string> fields, localFDRFile and localFDSFile.
 */
using System.Collections.Generic;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsFusezuDiffCheck : WsQueryBukenBase
    {
        public string BukenFolderpath { get; set; }
        public byte[] CompressionFile { get; set; }
        public string FolderInfoContent { get; set; }
        /// <summary>
        /// A plain int here, whereas WsBukenOperationInfSplit uses a nullable long.
        /// </summary>
        public int SplitCount { get; set; }
        public bool completeFlg { get; set; }
        public List<string> localFDRFile { get; set; }
        public List<string> localFDSFile { get; set; }
    }
}
