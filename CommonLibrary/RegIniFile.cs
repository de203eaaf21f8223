using System;
using System.IO;

namespace CommonLibrary
{
    /// <summary>
    /// Чтение значений из INI файла
    /// </summary>
    public class RegIniFile
    {
        private string path;

        /// <summary>
        /// Создание класса для INI файла
        /// </summary>
        /// <param name="path">Путь к INI файлу</param>
        public RegIniFile(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Читает значение ключа из секции
        /// </summary>
        /// <param name="section">Секция</param>
        /// <param name="key">Ключ</param>
        /// <param name="defaultValue">Значение по-умолчанию</param>
        /// <returns>Значение ключа или значение по-умолчанию</returns>
        public string IniReadValue(string section, string key, string defaultValue)
        {
            if (!File.Exists(path))
                return defaultValue;

            string current = null;
            foreach (string line in File.ReadAllLines(path))
            {
                string s = line.Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    current = s.Substring(1, s.Length - 2).Trim();
                    continue;
                }

                int eq = s.IndexOf('=');
                if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(s.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return s.Substring(eq + 1).Trim();
                }
            }

            return defaultValue;
        }
    }
}
