using System;
using System.Diagnostics;

namespace CommonLibrary
{
    /// <summary>
    /// Запуск программ и документов без исключений
    /// </summary>
    public class SafeProcStart
    {
        /// <summary>
        /// Запускает программу или документ
        /// </summary>
        /// <param name="file">Путь к программе, документу или адрес</param>
        /// <returns>Процесс или null, если запуск не удался</returns>
        public static Process Start(string file)
        {
            return Start(file, string.Empty);
        }

        /// <summary>
        /// Запускает программу или документ с параметрами
        /// </summary>
        /// <param name="file">Путь к программе, документу или адрес</param>
        /// <param name="arguments">Параметры командной строки</param>
        /// <returns>Процесс или null, если запуск не удался</returns>
        public static Process Start(string file, string arguments)
        {
            try
            {
                return Process.Start(file, arguments);
            }
            catch
            {
                return null;
            }
        }
    }
}
