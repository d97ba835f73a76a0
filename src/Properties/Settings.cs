/*
 * Gives typed, read-only access to application-scoped settings. Each property passes its own name
 * to the ApplicationSettingsBase indexer, which takes the value from the config file's
 * applicationSettings section. When that section has no entry, the indexer converts the
 * DefaultSettingValue string to the property type, so "932" becomes int 932 and "4194304" becomes
 * a long of 4 × 1024 × 1024. Because the key is nameof(property), renaming a property also renames
 * the config entry it reads. With the defaults, DBOperationUtility.ExistsDbFile looks for
 * data/<folder type>/F100_<bukenName>.mdf, with the relative root resolved against the current
 * directory.
 */
using System.Configuration;

namespace K_FN_SERVER.Properties
{
    /// <summary>アプリケーション設定 (App.config applicationSettings; these defaults where it has none)</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once and shared by every caller. Synchronized returns the same instance flagged
        /// as synchronized, which is why the cast back to Settings succeeds, and it makes each
        /// indexer read take a lock. This matters because per-call service instances may read
        /// settings on several threads at once.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>サービスのベースアドレス</summary>
        [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1:8733/K_FN_SERVER/")]
        public string BaseAddress => (string)this[nameof(BaseAddress)];

        /// <summary>システムフォルダのルート</summary>
        [ApplicationScopedSetting, DefaultSettingValue("data")]
        public string SYSTEM_FOLDER_ROOT => (string)this[nameof(SYSTEM_FOLDER_ROOT)];

        /// <summary>会社ID</summary>
        [ApplicationScopedSetting, DefaultSettingValue("0001")]
        public string KAISHA_ID => (string)this[nameof(KAISHA_ID)];

        /// <summary>物件DB名の接頭辞</summary>
        [ApplicationScopedSetting, DefaultSettingValue("F100_")]
        public string DB_PREFIX => (string)this[nameof(DB_PREFIX)];

        /// <summary>V8物件DB名の接頭辞</summary>
        [ApplicationScopedSetting, DefaultSettingValue("F80_")]
        public string DB_PREFIX_V8 => (string)this[nameof(DB_PREFIX_V8)];

        /// <summary>基本情報DB名</summary>
        [ApplicationScopedSetting, DefaultSettingValue("ＦＮ基本情報")]
        public string DB_KIHON => (string)this[nameof(DB_KIHON)];

        /// <summary>新規物件(テンプレート)DB名</summary>
        [ApplicationScopedSetting, DefaultSettingValue("新規物件")]
        public string DB_NEW_BUKEN => (string)this[nameof(DB_NEW_BUKEN)];

        /// <summary>仕上リスト基本DB名</summary>
        [ApplicationScopedSetting, DefaultSettingValue("仕上リスト基本")]
        public string DB_SHIAGE_LIST_KIHON => (string)this[nameof(DB_SHIAGE_LIST_KIHON)];

        /// <summary>名称マスタ基本DB名</summary>
        [ApplicationScopedSetting, DefaultSettingValue("名称マスタ基本")]
        public string DB_MEISHO_MASTER_KIHON => (string)this[nameof(DB_MEISHO_MASTER_KIHON)];

        /// <summary>圧縮データの最大バイト数 (これを超えると分割)</summary>
        [ApplicationScopedSetting, DefaultSettingValue("4194304")]
        public long ASHUKU_DATA_MAX_BYTE => (long)this[nameof(ASHUKU_DATA_MAX_BYTE)];

        /// <summary>計算書明細の分割読込件数</summary>
        [ApplicationScopedSetting, DefaultSettingValue("1000")]
        public int SPLIT_READ_KEISANSHO_MEISAI_COUNT => (int)this[nameof(SPLIT_READ_KEISANSHO_MEISAI_COUNT)];

        /// <summary>CAD連携ファイルのコードページ</summary>
        [ApplicationScopedSetting, DefaultSettingValue("932")]
        public int FILE_ENCODING => (int)this[nameof(FILE_ENCODING)];

        /// <summary>CAD連携マスタファイル名</summary>
        [ApplicationScopedSetting, DefaultSettingValue("FKSMst")]
        public string FKSMst => (string)this[nameof(FKSMst)];

        /// <summary>SQL Server のインストール先を示すレジストリ</summary>
        [ApplicationScopedSetting, DefaultSettingValue(@"SOFTWARE\Microsoft\Microsoft SQL Server\120\Tools\ClientSetup")]
        public string REG_SQLSERVER2014_INSTALL_KEY => (string)this[nameof(REG_SQLSERVER2014_INSTALL_KEY)];

        /// <summary>
        /// Its default equals REG_SQLSERVER2022_INSTALL_VALUE's, so only the key paths tell the two
        /// pairs apart.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("ODBCToolsPath")]
        public string REG_SQLSERVER2014_INSTALL_VALUE => (string)this[nameof(REG_SQLSERVER2014_INSTALL_VALUE)];

        /// <summary>
        /// Differs from REG_SQLSERVER2014_INSTALL_KEY's default only in the \160\ segment where
        /// that one has \120\.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue(@"SOFTWARE\Microsoft\Microsoft SQL Server\160\Tools\ClientSetup")]
        public string REG_SQLSERVER2022_INSTALL_KEY => (string)this[nameof(REG_SQLSERVER2022_INSTALL_KEY)];

        [ApplicationScopedSetting, DefaultSettingValue("ODBCToolsPath")]
        public string REG_SQLSERVER2022_INSTALL_VALUE => (string)this[nameof(REG_SQLSERVER2022_INSTALL_VALUE)];
    }
}
