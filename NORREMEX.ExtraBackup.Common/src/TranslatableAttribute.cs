using System;

namespace NORREMEX.ExtraBackup.Common
{
    /// <summary>
    /// Marks a string field that Translator.TranslateForm translates into the current language.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TranslatableAttribute : Attribute
    {
    }
}
