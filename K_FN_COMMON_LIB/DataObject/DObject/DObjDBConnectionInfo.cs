namespace K_FN_COMMON_LIB.DataObject.DObject
{
    /// <summary>データベース接続情報</summary>
    public class DObjDBConnectionInfo
    {
        /// <summary>インスタンス名 (host or host,port)</summary>
        public string InstanceName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>参照用サーバー (no writes)</summary>
        public bool IsReferenceModeServer { get; set; }
    }
}
