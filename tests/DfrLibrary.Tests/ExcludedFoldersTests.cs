/*
 * Checks that ExcludedFoldersClass ignores the folders passed to it and writes its system defaults
 * into Settings until IsInit is set. Also checks that shell folders which cannot be resolved are
 * logged and skipped.
 */
using System.Windows.Forms;
using DfrLibrary;
using Xunit;

public class ExcludedFoldersTests : DfrTestBase
{
    [Fact]
    public void DefaultsUntilSettingsAreInitialised()
    {
        Settings.settings.IsInit = false;
        Settings.settings.ExcludedFolders.Add("/old");
        ExcludedFoldersClass defaults = new ExcludedFoldersClass(new[] { "/given" });
        Assert.Contains(Application.StartupPath, defaults.ExcludedFolders);
        Assert.DoesNotContain("/given", defaults.ExcludedFolders);
        Assert.Equal(defaults.ExcludedFolders, Settings.settings.ExcludedFolders);

        Settings.settings.IsInit = true;
        Assert.Equal(new[] { "/given" }, new ExcludedFoldersClass(new[] { "/given" }).ExcludedFolders);
    }

    [Fact]
    public void MissingShellFoldersAreLoggedAndSkipped()
    {
        long errors = Settings.MyErrorCount;
        var list = new ExcludedFoldersClass().GetSystem();
        Assert.Contains(Application.StartupPath, list);
        // On this host the error count rises by 16, and AppData and Templates are among the logged
        // failures.
        Assert.Equal(errors + 16, Settings.MyErrorCount);
        Assert.Contains("ExludedFolders -> AppData", LogText);
        Assert.Contains("ExludedFolders -> Templates", LogText);
    }
}
