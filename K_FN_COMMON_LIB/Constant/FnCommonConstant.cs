/*
 * Groups the library's shared codes as enums and nested static classes of int constants, so
 * callers compare against named values rather than bare numbers. None of the int classes uses 0 as
 * a value, and neither do the enums that start at 1. CHECK_DB_SHUBETSU, DETACH_VER and FOLDER_TYPE
 * take the default numbering from 0.
 */
namespace K_FN_COMMON_LIB.Constant
{
    /// <summary>共通定数</summary>
    public static class FnCommonConstant
    {
        /// <summary>物件編集種別 (WriteBukenHenshu の SHORI_KBN)</summary>
        public enum BUKEN_HENSHU_TYPE { A = 1, B, C, D, E }

        /// <summary>呼出区分</summary>
        public static class CALL_KBN
        {
            /// <summary>
            /// These are const ints, so their values are compiled into calling assemblies, and
            /// changing one means rebuilding those callers.
            /// </summary>
            public const int IMPORT = 1;
            public const int YAKITORI_SANSHO_RECORD = 2;
        }

        /// <summary>計算オプション処理区分</summary>
        public static class CAL_OPTION_SHORI_KBN
        {
            public const int SHIAGE_KEISANSHO = 1;
        }

        /// <summary>DB種別 (A: 基本, B: 名称マスタ, C: 仕上リストマスタ)</summary>
        public enum CHECK_DB_SHUBETSU { A, B, C }

        /// <summary>デタッチするDBのバージョン</summary>
        public enum DETACH_VER { V9, V9_N }

        /// <summary>システムフォルダ種別</summary>
        public enum FOLDER_TYPE { D, H, N, B, MA, SA, CONFIG, BUKEN_FILE, DIFF_MAKE, LOCAL_FUSEZU_DIR, REMOVE, TYAKKO, V8_BUKEN }

        /// <summary>排他解除種別</summary>
        public enum HAITA_CLEAR_TYPE { A = 1, B, C }

        /// <summary>マスタ結合区分 (KETSUGO: 物件結合, KYOTSU: 共通マスタ)</summary>
        public static class MASTER_KETSUGO_KBN
        {
            /// <summary>
            /// Only two codes are defined for one int field, so any other value matches neither
            /// constant.
            /// </summary>
            public const int KETSUGO = 1;
            public const int KYOTSU = 2;
        }

        /// <summary>処理区分</summary>
        public enum SHORI_KBN { INSERT_INPUT_BUKEN_INFORMATION = 1 }

        /// <summary>V8→V9 変換処理区分</summary>
        public enum V8_TO_V9_SHORI_KBN { NEW = 1 }
    }
}
