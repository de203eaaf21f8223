/*
 * Checks that each LogEvent.Log.Add puts the message in the list before it raises LogChanged, that
 * only Error adds to Settings.MyErrorCount, and that each message appends one line of the form
 * "[time] - text [type / source]".
 */
using Xunit;

public class LogEventTests : DfrTestBase
{
    [Fact]
    public void AddAppendsALineAndCountsErrors()
    {
        long errors = Settings.MyErrorCount;
        int raised = 0;
        string seen = null;
        LogEvent.Log.LogChanged += (s, e) => { raised++; seen = LogEvent.Log.LogMessages[LogEvent.Log.LogMessages.Count - 1].Message; };
        // Only text added after this point is matched, so earlier log content does not matter.
        string before = LogText;
        int kept = LogEvent.Log.LogMessages.Count;

        LogEvent.Log.Add("first", LogEvent.MessageType.Warning, "Test");
        LogEvent.Log.Add("second", LogEvent.MessageType.Error, "Test");

        Assert.Equal(errors + 1, Settings.MyErrorCount);
        Assert.Equal(2, raised);
        Assert.Equal("second", seen);
        Assert.Equal(kept + 2, LogEvent.Log.LogMessages.Count);
        string added = LogText.Substring(before.Length);
        Assert.Matches(@"^\[.+\] - first \[Warning / Test\]\r?\n\[.+\] - second \[Error / Test\]\r?\n$", added);
    }
}
