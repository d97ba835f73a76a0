using System;
using System.Collections.Generic;

namespace K_FN_SERVER.Utility
{
    /// <summary>
    /// Ver9->8変換処理のユーティリティクラス
    /// </summary>
    public partial class Ver9to8Utility
    {
        /// <summary>
        /// TypeConvertInfo構造体
        /// </summary>
        public struct TypeConvertInfo
        {
            /// <summary>
            /// 連番
            /// </summary>
            public Nullable<int> No;

            /// <summary>
            /// CSVファイル名
            /// </summary>
            public string CsvFileName;

            /// <summary>
            /// ソースリスト
            /// </summary>
            public IEnumerable<object> SourceList;

            /// <summary>
            /// DataType
            /// </summary>
            public Type DataType;

            /// <summary>
            /// ColumnNameList
            /// </summary>
            public IList<string> ColumnNameList;
        }
    }
}
