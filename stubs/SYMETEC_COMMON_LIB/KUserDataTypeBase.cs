// Stand-in for the maker's framework library SYMETEC_COMMON_LIB (not available here):
// the base type of the row objects, with no members of its own.
namespace SYMETEC_COMMON_LIB.DataObject.Base
{
    /// <summary>Base of the user data types (one row of a procedure's result).</summary>
    public class KUserDataTypeBase
    {
    }
}
