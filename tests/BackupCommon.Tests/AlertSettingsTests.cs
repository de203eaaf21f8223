using Microsoft.Win32;
using NORREMEX.ExtraBackup.Common;
using Xunit;

public class AlertSettingsTests
{
    [Fact]
    public void SavedAndLoadedBack()
    {
        Key().DeleteValue("Alerts", false);

        AlertSettings first = new AlertSettings();
        first.LoadSettings();
        Assert.NotNull(Key().GetValue("Alerts"));

        first.Error.PlaySound = true;
        first.Completed.FilePath = "/sounds/done.wav";
        first.SaveSettings();

        AlertSettings next = new AlertSettings();
        next.LoadSettings();
        Assert.True(next.Error.PlaySound);
        Assert.Equal("/sounds/done.wav", next.Completed.FilePath);

        Assert.Same(next.Error, next.GetEventSetting(new NotifyInfo { Event = EBEvents.Error }));
        Assert.Same(next.Started, next.GetEventSetting(new NotifyInfo { Event = EBEvents.Task_Started }));
        Assert.Null(next.GetEventSetting(new NotifyInfo { Event = EBEvents.Task_Copy_Completed }));
        Assert.Null(next.GetEventSetting(new NotifyInfo { Event = EBEvents.Task_Created }));
        Key().DeleteValue("Alerts", false);
    }

    // Opened anew each time: under Mono, closing one handle of a key (as LoadSettings and
    // SaveSettings do) leaves the other handles of the same key empty.
    static RegistryKey Key()
    {
        return Registry.CurrentUser.CreateSubKey(Settings.myRegKey + "\\Settings\\");
    }
}
