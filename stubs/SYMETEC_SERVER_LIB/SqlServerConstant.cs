// Stand-in for the maker's framework library SYMETEC_SERVER_LIB (not available here):
// the return values of the stored procedures, as their callers compare them.
namespace SYMETEC_SERVER_LIB.Constant
{
    public static class SqlServerConstant
    {
        /// <summary>Return values of the procedures (@RETURN_VALUE).</summary>
        public static class RETURN_VALUE
        {
            // 正常終了
            public const int SUCCESS = 0;
            // 異常終了・該当あり
            public const int ERROR = 1;
            public const int HAS = 1;
            // 該当データなし
            public const int ERROR_NOT_EXISTS = 2;
        }
    }
}
