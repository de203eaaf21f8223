using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using DfrLibrary;

/// <summary>
/// Реализует методы записи лога
/// </summary>
public class LogEvent
{
    /// <summary>
    /// Экземпляр для доступа к методам записи лога
    /// </summary>
    public static LogEvent Log;

    /// <summary>
    /// Cобытие записи в лог
    /// </summary>
    public event EventHandler LogChanged;
    
    /// <summary>
    /// Директория для лог файла
    /// </summary>
    private string MyPath { get; set; }
    /// <summary>
    /// Содержит сообщения лога
    /// </summary>
    public List<LogMessage> LogMessages;
    /// <summary>
    /// Сообщение лога
    /// </summary>
    public class LogMessage
    {
        /// <summary>
        /// Текст сообщения
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Дата сообщения
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// Тип сообщения
        /// </summary>
        public MessageType Type { get; set; }
        /// <summary>
        /// Класс источник события
        /// </summary>
        public string ClassName { get; set; }
    }

    /// <summary>
    /// Тип сообщения
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Ошибка
        /// </summary>
        Error = 0,
        /// <summary>
        /// Предупреждение
        /// </summary>
        Warning = 1,
        /// <summary>
        /// Сообщение о завершении
        /// </summary>
        Completed = 2
    }
 
    /// <summary>
    /// Создание вспомагательного класса для записи событий
    /// </summary>
    /// <param name="appPath">Путь к папке программы</param>
    public LogEvent(string appPath)
    {
        LogMessages = new List<LogMessage>();
        // The log file is written as "Duplicate File Remover.log" inside the given folder.
        MyPath = appPath + System.IO.Path.DirectorySeparatorChar + string.Format("{0}.log", Settings.ProgrammName);
    }

    /// <summary>
    /// Чистит коллекцию сообщений лога
    /// </summary>
    public void Clear()
    {
        LogMessages.Clear();
    }

    /// <summary>
    /// Записывает в лог
    /// </summary>
    /// <param name="Message">Текст сообщения</param>
    /// <param name="Type">Тип сообщения</param>
    /// <param name="ClassName">Класс источник</param>
    public void Add(string Message, MessageType Type, string ClassName)
    {

        // The message is kept in LogMessages and written to the file.
        LogMessage logMessagethis = new LogMessage();
        logMessagethis.Date = DateTime.Now;
        logMessagethis.Message = Message;
        logMessagethis.Type = Type;
        logMessagethis.ClassName = ClassName;
        LogMessages.Add(logMessagethis);

        // Listeners are told before the error count and file write happen.
        if (LogChanged != null)
            LogChanged(this, new EventArgs());

        if (Type == MessageType.Error)
        {
            // Every error raises the shared error count, even when the file write then fails.
            Settings.MyErrorCount++;
        }
        // пишем в файл журнала
        try
        {
            // Opens in append mode on each call; any failure is swallowed so logging never breaks
            // the caller.
            TextWriter tw = new StreamWriter(MyPath, true, Encoding.Default);
            tw.WriteLine("[{0}] - {1} [{2} / {3}]", logMessagethis.Date, logMessagethis.Message, logMessagethis.Type, logMessagethis.ClassName);

            tw.Close();

        }
        catch { }

    }
}
