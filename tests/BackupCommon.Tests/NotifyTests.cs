/*
 * Checks that a NotifyInfo keeps every public property through its XML Serialize and DeSerialize
 * pair. It also checks that a NotifyCallbackSink published over an IPC remoting channel receives
 * one through a transparent proxy.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using NORREMEX.ExtraBackup.Common;
using Xunit;

public class NotifyTests
{
    /// <summary>
    /// This sink records the last NotifyInfo it receives; its other callbacks do nothing.
    /// </summary>
    class Sink : NotifyCallbackSink
    {
        public NotifyInfo Received;
        protected override void OnNotifyCallback(NotifyInfo NI) { Received = NI; }
        protected override void OnOverwriteCallback(OverwriteRequest request) { }
        protected override void OnNotFoundCallback(NotFoundRequest request) { }
        protected override void OnFTPPasswordCallback(string ftpAddress) { }
        protected override void OnAboutCallback() { }
    }

    static NotifyInfo Info()
    {
        return new NotifyInfo
        {
            Message = "Task started",
            Type = EventType.Warning,
            Event = EBEvents.Task_Started,
            DateCreated = new DateTime(2020, 5, 6, 7, 8, 9),
            TaskID = 123456789,
            IsRestore = true,
            StateComplited = 42.5,
            ExceptionDescription = "none"
        };
    }

    /// <summary>
    /// All public properties are compared by reflection, so a property added to NotifyInfo is
    /// covered without changing the tests.
    /// </summary>
    static void AssertSame(NotifyInfo expected, NotifyInfo actual)
    {
        foreach (var property in typeof(NotifyInfo).GetProperties())
            Assert.Equal(property.GetValue(expected), property.GetValue(actual));
    }

    [Fact]
    public void XmlRoundTrip()
    {
        NotifyInfo info = Info();
        AssertSame(info, NotifyInfo.DeSerialize(info.Serialize()));
    }

    [Fact]
    public void DeliveredOverIpc()
    {
        // A unique channel name keeps parallel or repeated runs from clashing.
        string name = "ebtest-" + Guid.NewGuid().ToString("N");
        IpcChannel channel = Channels.RegisterChannel(name);
        Sink sink = new Sink();
        try
        {
            RemotingServices.Marshal(sink, "sink");
            NotifyCallbackSink proxy = (NotifyCallbackSink)Activator.GetObject(typeof(NotifyCallbackSink), "ipc://" + name + "/sink");
            // Asserting a transparent proxy makes sure the call goes through the channel rather
            // than straight to the object.
            Assert.True(RemotingServices.IsTransparentProxy(proxy));
            proxy.NotifyCallback(Info());
            // The comparison uses a freshly built Info(), so the values must survive the channel,
            // not just the reference.
            AssertSame(Info(), sink.Received);
        }
        finally
        {
            // Disconnecting and unregistering in finally frees the channel even when an assert
            // fails.
            RemotingServices.Disconnect(sink);
            ChannelServices.UnregisterChannel(channel);
        }
    }
}
