using Xunit;

public class LogEventTests : DfrTestBase
{
    [Fact]
    public void AddAppendsALineAndCountsErrors()
    {
        long errors = Settings.MyErrorCount;
        int raised = 0;
        LogEvent.Log.LogChanged += (s, e) => raised++;
        string before = LogText;

        LogEvent.Log.Add("first", LogEvent.MessageType.Warning, "Test");
        LogEvent.Log.Add("second", LogEvent.MessageType.Error, "Test");

        // Only the Error message raises MyErrorCount, while LogChanged fires for every Add.
        Assert.Equal(errors + 1, Settings.MyErrorCount);
        Assert.Equal(2, raised);
        string added = LogText.Substring(before.Length);
        // Each line holds a bracketed stamp, " - ", the message, then [type / source].
        Assert.Matches(@"^\[.+\] - first \[Warning / Test\]\r?\n\[.+\] - second \[Error / Test\]\r?\n$", added);
    }
}
