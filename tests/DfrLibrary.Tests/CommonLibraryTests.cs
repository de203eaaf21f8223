/*
 * Checks RegIniFile lookups by section and key, with their defaults, and checks that
 * SafeProcStart.Start returns null instead of throwing when the program does not exist.
 */
using System.IO;
using CommonLibrary;
using Xunit;

public class CommonLibraryTests
{
    [Fact]
    public void IniValuesAndTheirDefaults()
    {
        string path = Path.GetTempFileName();
        // Spaces around the key and the value are trimmed. "key" exists only under [other], so
        // looking it up under [server] gives the default.
        File.WriteAllLines(path, new[] { "[other]", "key=wrong", "[server]", " {GUID 1234-4321} = Name ", "empty=" });
        RegIniFile ini = new RegIniFile(path);
        Assert.Equal("Name", ini.IniReadValue("server", "{GUID 1234-4321}", "d"));
        Assert.Equal("", ini.IniReadValue("server", "empty", "d"));
        Assert.Equal("d", ini.IniReadValue("server", "key", "d"));
        Assert.Equal("d", ini.IniReadValue("missing", "key", "d"));
        File.Delete(path);
        Assert.Equal("d", ini.IniReadValue("server", "{GUID 1234-4321}", "d"));
    }

    [Fact]
    public void StartReturnsNullWhenNothingCanBeStarted()
    {
        Assert.Null(SafeProcStart.Start("/no/such/program.exe"));
        Assert.Null(SafeProcStart.Start("/no/such/program.exe", "a b"));
    }
}
