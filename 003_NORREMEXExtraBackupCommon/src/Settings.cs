using Microsoft.Win32;

namespace NORREMEX.ExtraBackup.Common
{
    /// <summary>
    /// The program's registry key.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// The program's registry path under HKEY_CURRENT_USER.
        /// </summary>
        public const string myRegKey = @"Software\NORREMEX\ExtraBackup";

        /// <summary>
        /// The same key, opened writable.
        /// </summary>
        public static RegistryKey masterKey
        {
            get { return Registry.CurrentUser.CreateSubKey(myRegKey); }
        }
    }
}
