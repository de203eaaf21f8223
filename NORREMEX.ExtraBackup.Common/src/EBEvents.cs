namespace NORREMEX.ExtraBackup.Common
{
    /// <summary>
    /// Events of the backup program that a notification tells of.
    /// </summary>
    public enum EBEvents
    {
        Task_Created,
        Task_Changed,
        Task_Deleted,
        Task_Started,
        Task_Copy_Start,
        Task_Copy_Completed,
        Task_Completed,
        Task_Aborted,
        Error,
        Warning
    }

    /// <summary>
    /// The kind of a notification.
    /// </summary>
    public enum EventType
    {
        Information,
        Warning,
        Error
    }
}
