using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace NORREMEX.ExtraBackup.Common
{
    /// <summary>
    /// Translates the program's strings into the current language.
    /// </summary>
    public static class Translator
    {
        private static Constants constant;

        /// <summary>
        /// The one Constants instance, created on first use.
        /// </summary>
        public static Constants Constant
        {
            get
            {
                if (constant == null)
                    constant = new Constants();
                return constant;
            }
        }

        /// <summary>
        /// Translates the strings of this object into the current language: every public string
        /// field marked [Translatable] takes its text from Languages\&lt;language&gt;.lng beside
        /// the library, one FieldName=Text a line.
        /// </summary>
        public static void TranslateForm(object form)
        {
            // Constants translates itself while Constant is being created, so it brings its own default.
            string defaultLanguage = form is Constants ? ((Constants)form).Settings_LNGDef : Constant.Settings_LNGDef;

            string language = null;
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(Settings.myRegKey + "\\Settings\\");
            if (rKey != null)
            {
                language = Convert.ToString(rKey.GetValue("Language"));
                rKey.Close();
            }

            if (string.IsNullOrEmpty(language) || language == defaultLanguage)
                return;

            string file = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(Translator).Assembly.Location), "Languages"), language + ".lng");
            if (!File.Exists(file))
                return;

            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
            }

            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                string text;
                if (field.FieldType == typeof(string) && field.IsDefined(typeof(TranslatableAttribute), false)
                    && texts.TryGetValue(field.Name, out text))
                {
                    field.SetValue(form, text);
                }
            }
        }
    }
}
