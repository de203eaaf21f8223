using System;

namespace NORREMEX.ExtraBackup.Common
{
    /// <summary>
    /// Passed to NotifyCallbackSink.OverwriteCallback.
    /// </summary>
    [Serializable()]
    public class OverwriteRequest
    {
    }

    /// <summary>
    /// Passed to NotifyCallbackSink.NotFoundCallback.
    /// </summary>
    [Serializable()]
    public class NotFoundRequest
    {
    }
}
