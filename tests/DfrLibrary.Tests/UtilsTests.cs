/*
 * Tests that Utils formats byte counts in the size unit chosen in shared settings, hashes text to
 * uppercase hex, joins non-empty strings, and builds version text from a version string and a
 * file's write date.
 */
using System.IO;
using Xunit;

public class UtilsTests : DfrTestBase
{
    [Theory]
    [InlineData(Settings.SizeCurency.bytes, 1234567L, "1 234 567,00 Byte")]
    [InlineData(Settings.SizeCurency.kb, 1536L, "1,50 KB")]
    [InlineData(Settings.SizeCurency.mb, 1048576L, "1,00 MB")]
    [InlineData(Settings.SizeCurency.gb, 1L, "0.01 GB")]
    [InlineData(Settings.SizeCurency.gb, 536870912L, "0,50 GB")]
    [InlineData(Settings.SizeCurency.auto, 1572864L, "1,50 MB")]
    [InlineData(Settings.SizeCurency.auto, 2147483648L, "2,00 GB")]
    [InlineData(Settings.SizeCurency.auto, 1000L, "1 000,00 Byte")]
    [InlineData(Settings.SizeCurency.auto, 1024L, "1,00 KB")]
    public void SizeTextInEachCurrency(Settings.SizeCurency curency, long size, string text)
    {
        // SyzeToStr reads the unit from the shared settings object, so it must be set before each
        // call.
        Settings.settings.sizeCurency = curency;
        Assert.Equal(text, Utils.SyzeToStr(size));
    }

    [Fact]
    public void HashJoinAndVersion()
    {
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Utils.CreateMD5Hash("abc"));
        // Empty entries are dropped, leaving "a" and "b" joined by ", ".
        Assert.Equal("a, b", Utils.StringArrayToString(new[] { "", "a", "", "b" }));

        string exe = Path.Combine(Dir, "app.exe");
        System.IO.File.WriteAllText(exe, "");
        // The expected date comes from the file just written, so it matches whenever the test
        // runs.
        string date = new FileInfo(exe).LastWriteTime.Date.ToShortDateString();
        Assert.Equal("Version: 1.2.3.4, released on " + date, Utils.GetVersion("1.2.3.4", exe));
        // Only the first two version parts are kept.
        Assert.Equal("Version: 1.2", Utils.GetVersionNoTranslate("1.2.3.4"));
    }
}
