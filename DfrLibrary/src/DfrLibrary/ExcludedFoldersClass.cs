/*
 * Builds the list of folders a scan leaves out, either from an array the caller passes in or from
 * a default set of system and profile folders. When the shared Settings.settings reports IsInit as
 * false, the array is ignored: Default fills the list from GetSystem and copies it into
 * Settings.settings.ExcludedFolders, so the settings and this instance start with the same
 * entries. GetSystem gathers each path in its own try block. A failed lookup is written to
 * LogEvent.Log as an error and the remaining folders are still collected. LogEvent.Log must
 * already be set whenever a lookup can fail, since every catch block calls it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using CommonLibrary;

namespace DfrLibrary
{
    /// <summary>
    /// Описывает класс помеченных папок для исключения из сканирования
    /// </summary>
    public class ExcludedFoldersClass
    {
        /// <summary>
        /// Исключённые папки
        /// </summary>
        public List<string> ExcludedFolders { get; set; }

        /// <summary>
        /// Создаёт класс исключённых папок
        /// </summary>
        /// <param name="folders">Папки</param>
        public ExcludedFoldersClass(string[] folders)
        {
            // The list is created before either branch, so ExcludedFolders is never null after
            // this constructor, even when folders is ignored.
            this.ExcludedFolders = new List<string>();
            //Проверяет содержатся в настройках настоящие исключённые папки
            if (!Settings.settings.IsInit)
            {
                //Если нет, то заполняет значениями по-умолчанию
                Default();
            }
            else
            {
                // Entries are copied as given, with no trimming and no check that the folders
                // exist, and duplicates stay. AddRange throws ArgumentNullException if folders is
                // null.
                ExcludedFolders.AddRange(folders);
            }

        }
        /// <summary>
        /// Создаёт класс исключённых папок
        /// </summary>
        public ExcludedFoldersClass()
        {
            // Leaves the list empty and does not touch Settings, unlike the other constructor.
            this.ExcludedFolders = new List<string>();
        }

        /// <summary>
        /// Заполняет значениями по-умолчанию
        /// </summary>
        private void Default()
        {
            // Clear followed by AddRange makes the result exactly the GetSystem output, whatever
            // the list held before.
            ExcludedFolders.Clear();
            ExcludedFolders.AddRange(GetSystem());
            // The shared settings list is replaced, not merged, so any folders it held are dropped
            // and it ends up matching this instance.
            Settings.settings.ExcludedFolders.Clear();
            Settings.settings.ExcludedFolders.AddRange(this.ExcludedFolders);
        }

        /// <summary>
        /// Получает список исключённых папок
        /// </summary>
        /// <returns>Коллекция исключённых папок</returns>
        public List<string> GetSystem()
        {
            // Entries are appended in a fixed order: the program's own folder, then sixteen values
            // from the current user's Shell Folders registry key, then program, cache and Windows
            // folders. Nothing is deduplicated. Programs is read both from the registry and from
            // Environment.SpecialFolder.Programs, so the same path can appear twice.
            List<string> list = new List<string>();

            // --- Папки с системными файлами ---
            try
            {
                // Application.StartupPath is the folder of the running executable, so the
                // program's own files are kept out of the scan.
                list.Add(Application.StartupPath);
            }
            catch (Exception ex)
            {
                // A failure is logged with the Error type, which also raises Settings.MyErrorCount
                // inside LogEvent.Add, and the method moves on to the next folder.
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders");
            }
            // AppData
            try
            {
                // OpenSubKey returns null when the key is missing, and GetValue returns null when
                // the value is missing. Either way the chained call throws NullReferenceException,
                // which the catch logs, so an absent value only skips that folder. The key is
                // opened read-only.
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("AppData").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> AppData");
            }
            // Cache
            try
            {
                // Same pattern as AppData. Each value opens the key afresh, so one missing value
                // does not affect the others.
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Cache").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Cache");
            }
            // CD Burning
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("CD Burning").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> CD Burning");
            }
            // Cookies
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Cookies").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Cookies");
            }
            // Favorites
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Favorites").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Favorites");
            }
            // Fonts
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Fonts").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Fonts");
            }
            // History
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("History").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> History");
            }
            // Local AppData
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Local AppData").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Local AppData");
            }
            // Local Settings
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Local Settings").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Local Settings");
            }
            // NetHood
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("NetHood").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> NetHood");
            }
            // PrintHood
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("PrintHood").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> PrintHood");
            }
            // Programs
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Programs").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Programs");
            }
            // Recent
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Recent").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Recent");
            }
            // Start Menu
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Start Menu").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Start Menu");
            }
            // Startup
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Startup").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Startup");
            }
            // Templates
            try
            {
                list.Add(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false).GetValue("Templates").ToString());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Templates");
            }

            // ProgramW6432
            try
            {
                // GetEnvironmentVariable returns null instead of throwing when the variable is not
                // defined, so the catch is not reached and this entry can be null.
                list.Add(Environment.GetEnvironmentVariable("ProgramW6432"));
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> ProgramW6432");
            }
            // CommonProgramFiles
            try
            {
                // This path comes from Environment.GetFolderPath, not from the registry key read
                // above.
                list.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles));
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> CommonProgramFiles");
            }
            // InternetCache
            try
            {
                list.Add(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache));
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> InternetCache");
            }
            // Programs
            try
            {
                list.Add(Environment.GetFolderPath(Environment.SpecialFolder.Programs));
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> Programs");
            }
            // PROGRAMFILES(X86)
            try
            {
                // As with ProgramW6432, an undefined variable yields a null entry rather than a
                // logged error.
                list.Add(Environment.GetEnvironmentVariable("PROGRAMFILES(X86)"));
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> PROGRAMFILES(X86)");
            }
            // папка windows
            try
            {
                // Whatever Win32Functions.wins returns is added as given, and an exception from it
                // is logged under the tag wins.
                list.Add(Win32Functions.wins());
            }
            catch (Exception ex)
            {
                LogEvent.Log.Add(ex.Message, LogEvent.MessageType.Error, "ExludedFolders -> wins");
            }
            


            // The list holds between zero and twenty-three entries, one for each lookup that did
            // not throw.
            return list;
        }
    }
}
