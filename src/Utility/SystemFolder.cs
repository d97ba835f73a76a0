using System.IO;
using K_FN_COMMON_LIB.Constant;
using K_FN_SERVER.Properties;

namespace K_FN_SERVER.Utility
{
    /// <summary>
    /// システムフォルダ: each folder type is the folder of its name under SYSTEM_FOLDER_ROOT;
    /// a folder that does not exist there is not configured.
    /// </summary>
    public static class SystemFolder
    {
        /// <returns>the folder's full path, or null when it is not configured</returns>
        public static string GetSystemFolder(FnCommonConstant.FOLDER_TYPE folderType, string instanceName)
        {
            var folder = Path.GetFullPath(Path.Combine(Settings.Default.SYSTEM_FOLDER_ROOT, folderType.ToString()));
            return Directory.Exists(folder) ? folder : null;
        }

        /// <returns>whether path (full, or relative to the folder) lies below the system folder, the folder being configured</returns>
        public static bool IsInSystemFolder(FnCommonConstant.FOLDER_TYPE folderType, string instanceName, string path)
        {
            var folder = GetSystemFolder(folderType, instanceName);
            return folder != null && path != null
                && Path.GetFullPath(Path.Combine(folder, path)).StartsWith(folder + Path.DirectorySeparatorChar, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
