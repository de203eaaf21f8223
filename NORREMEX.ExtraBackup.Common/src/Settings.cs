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

        private static RegistryKey master;
        /// <summary>
        /// The same key, opened writable once and kept open, so no call leaves a handle behind.
        /// </summary>
        public static RegistryKey masterKey
        {
            get { return master ?? (master = Registry.CurrentUser.CreateSubKey(myRegKey)); }
        }
    }
}
