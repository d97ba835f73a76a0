/*
 * Code and Name take whatever types the caller chooses as TCode and TName.
 */
namespace K_FN_COMMON_LIB.DataObject.ViewModel
{
    /// <summary>コードと名称の組</summary>
    public class VmCodeNamePair<TCode, TName>
    {
        public TCode Code { get; set; }
        public TName Name { get; set; }
    }
}
