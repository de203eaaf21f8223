/*
 * Checks that Constants takes translated text from a .lng file named by the Language value under
 * the settings registry key. Fields the file does not list keep their built-in English text, and
 * so does every field when the language is the default or has no file. Dispose removes both the
 * registry value and the file, so every run starts from English.
 */
using System;
using System.IO;
using Microsoft.Win32;
using NORREMEX.ExtraBackup.Common;
using Xunit;

public class TranslatorTests : IDisposable
{
    readonly RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + "\\Settings\\");
    readonly string languages = Path.Combine(Path.GetDirectoryName(typeof(Translator).Assembly.Location), "Languages");

    public void Dispose()
    {
        key.DeleteValue("Language", false);
        File.Delete(Path.Combine(languages, "Test.lng"));
    }

    [Fact]
    public void LanguageFileTranslatesMarkedFields()
    {
        Directory.CreateDirectory(languages);
        // The "junk" line has no equals sign, and the asserts below show it does not stop the
        // other entries from loading.
        File.WriteAllLines(Path.Combine(languages, "Test.lng"), new[] { "Task_Name=Ohne Titel", "addFilter_Include=Einschliessen", "junk" });

        key.SetValue("Language", "Test");
        Constants constants = new Constants();
        Assert.Equal("Ohne Titel", constants.Task_Name);
        Assert.Equal("Einschliessen", constants.addFilter_Include);
        Assert.Equal("Exclude", constants.addFilter_Exclude);

        key.SetValue("Language", "English (Default)");
        Assert.Equal("Untitled", new Constants().Task_Name);

        key.SetValue("Language", "Missing");
        Assert.Equal("Untitled", new Constants().Task_Name);
    }
}
