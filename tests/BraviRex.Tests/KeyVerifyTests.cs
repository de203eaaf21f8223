/*
 * Checks that KeyVerify, working with the server.exe that TestHost copies beside
 * Application.StartupPath, reports the product as not activated and rejects both a well-formed key
 * and an empty one.
 */
using BraviRex.Registration;
using Xunit;

public class KeyVerifyTests
{
    [Fact]
    public void TheLicenceServerRefusesEveryKey()
    {
        TestHost.Ready();
        KeyVerify kv = new KeyVerify();
        Assert.Equal(1, kv.IsRegistered());
        Assert.False(kv.proverka());
        Assert.Equal("Not Activated", Settings.RName);
        Assert.Equal(0, Settings.Quantity);

        Assert.False(kv.EnterKey("AAAA-BBBB-CCCC-DDDD"));
        Assert.False(kv.EnterKey(""));
        Assert.Equal("Not Activated", Settings.RName);
    }
}
