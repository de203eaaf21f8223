using System;

namespace CommonLibrary
{
    /// <summary>
    /// Системные функции
    /// </summary>
    public class Win32Functions
    {
        /// <summary>
        /// Путь к папке Windows
        /// </summary>
        public static string wins()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Windows);
        }
    }
}
