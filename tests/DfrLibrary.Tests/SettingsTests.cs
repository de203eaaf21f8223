/*
 * Checks three things. The first Settings built under a fresh registry path saves its defaults to
 * the registry, while Settings.settings still reports IsInit as false. Save then persists edited
 * values, and the next Settings reads them back. Malformed WhichCopyItems entries are dropped on
 * load.
 */
using DfrLibrary;
using Xunit;

public class SettingsTests : DfrTestBase
{
    [Fact]
    public void FirstStartWritesDefaultsAndSavedValuesAreReadBack()
    {
        Assert.Equal("True", RegisterHelper.Load("Settings", "IsInit", null).ToString());
        Assert.Equal("auto", RegisterHelper.Load("Settings", "sizeCurency", null).ToString());
        // WhichCopyItems is stored as semicolon-separated flag:name pairs.
        Assert.Equal("1:name;1:filename;1:filepath;1:notcontains;1:original",
            RegisterHelper.Load("Settings", "WhichCopyItems", null).ToString());
        Assert.False(Settings.settings.IsInit);
        Assert.Equal(Settings.defENGLISH, Settings.settings.Language);

        Settings.settings.sizeCurency = Settings.SizeCurency.mb;
        Settings.settings.WhichCopyItems[1].IsEnable = false;
        Settings.settings.ExcludedFolders.Clear();
        Settings.settings.ExcludedFolders.Add("/a");
        Settings.settings.ExcludedFolders.Add("/b");
        Settings.settings.Save();

        Settings next = new Settings();
        Assert.True(next.IsInit);
        Assert.Equal(Settings.SizeCurency.mb, next.sizeCurency);
        Assert.False(next.WhichCopyItems[1].IsEnable);
        Assert.Equal("filename", next.WhichCopyItems[1].Name);
        Assert.Equal(new[] { "/a", "/b" }, next.ExcludedFolders);
    }

    [Fact]
    public void MalformedWhichCopyEntriesAreDropped()
    {
        // Of the four entries, "x" has no colon and is dropped. "0:original" and "2:filepath" are
        // kept, and both load as disabled.
        RegisterHelper.Save("Settings", "WhichCopyItems", "1:name;x;0:original;2:filepath");
        Settings next = new Settings();
        Assert.Equal(3, next.WhichCopyItems.Count);
        Assert.True(next.WhichCopyItems[0].IsEnable);
        Assert.False(next.WhichCopyItems[1].IsEnable);
        Assert.False(next.WhichCopyItems[2].IsEnable);
    }
}
