using Microsoft.Win32;

namespace DfrLibrary
{
    /// <summary>
    /// Описывает класс сеттера сохранения параметра в реестре
    /// </summary>
    public class RegisterHelper
    {
        /// <summary>
        /// Сохраняет параметр в реестр
        /// </summary>
        /// <param name="subkey">Путь к параметру</param>
        /// <param name="parameterName">Имя параметра</param>
        /// <param name="value">Данные параметра</param>
        public static void Save(string subkey, string parameterName, object value)
        {
            RegistryKey key = null;
            try
            {
                // Tries the machine-wide key first; without rights CreateSubKey throws and the
                // catch moves on to the user key.
                key = Registry.LocalMachine.CreateSubKey(Settings.RegistryPath + subkey);
            }
            catch {}

            try
            {
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(Settings.RegistryPath + subkey);
                }
            }
            catch {}
            

            // If both keys fail the value is silently not saved; SetValue can still throw, for
            // example on an unsupported type.
            if (key != null)
            {
                key.SetValue(parameterName, value);
                key.Close();
            }
            

        }

        /// <summary>
        /// Загружает параметр из реестра
        /// </summary>
        /// <param name="subkey">Путь к параметру</param>
        /// <param name="parameterName">Имя параметра</param>
        /// <param name="defaultValue">Данные по-умолчанию</param>
        /// <returns>Данные параметра</returns>
        public static object Load(string subkey, string parameterName, object defaultValue)
        {
            object value = defaultValue;
            RegistryKey key = null;
            
            try
            {
                // CreateSubKey is used even for reading, so loading can create an empty key.
                key = Registry.LocalMachine.CreateSubKey(Settings.RegistryPath + subkey);
            }
            catch { }

            try
            {
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(Settings.RegistryPath + subkey);
                }
            }
            catch { }
            
            if (key != null)
            {
                // The default is returned when the value is absent or neither key could be opened.
                value = key.GetValue(parameterName, defaultValue);
                key.Close();
            }
           

            return value;
        }
    }
}
