/*
 * NotifyInfo carries one notice: a message, event kinds, task id, restore flag, completion value
 * and error text. It converts itself to and from an XML string through one shared XmlSerializer.
 * NotifyCallbackSink is a MarshalByRefObject base whose public callback methods each forward to a
 * protected abstract handler. A caller in another application domain invokes the public method on
 * a proxy, and a subclass supplies the behaviour.
 */
using System;

namespace NORREMEX.ExtraBackup.Common
{
	/// <summary>
	/// NotifyCallback информация передаваемая при функции NotifyCallback
	/// </summary>
	[Serializable()]
	public class NotifyInfo
	{
		#region Public Properties
		
		public string Message
		{
			get {return message;}
			set {message = value;}
		} 
		public EventType Type
		{
			get {return type;}
			set {type = value;}
		} 
		public EBEvents Event
		{
			get {return eventKind;}
			set {eventKind = value;}
		} 
		public DateTime DateCreated
		{
			get {return dateCreated;}
			set {dateCreated = value;}
		} 
		public long TaskID
		{
			get {return taskID;}
			set {taskID = value;}
		} 
		public bool IsRestore
		{
			get {return isRestore;}
			set {isRestore = value;}
		} 
		public double StateComplited
		{
			get {return stateComplited;}
			set {stateComplited = value;}
		} 
		public string ExceptionDescription
		{
			get {return exceptionDescription;}
			set {exceptionDescription = value;}
		} 
		
		#endregion

		/// <summary>
		/// Deserialization first runs this constructor, then overwrites DateCreated with the XML
		/// value if one is present. The empty strings start both text properties as non-null.
		/// </summary>
		public NotifyInfo()
		{
			DateCreated = DateTime.Now;
			Message = String.Empty;
			ExceptionDescription = String.Empty;
		}

		///<summary>
		/// Сериализация напоминания
		///</summary>
		static System.Xml.Serialization.XmlSerializer Serializer = new System.Xml.Serialization.XmlSerializer(typeof(NotifyInfo));
		/// <summary>
		/// All eight properties have public getters and setters, so XmlSerializer writes each of
		/// them. The lock on the shared static serializer makes concurrent calls run one at a time.
		/// </summary>
		public string Serialize()
		{
			lock (Serializer)
			{
				using (System.IO.StringWriter writer = new System.IO.StringWriter())
				{
					Serializer.Serialize(writer,this);
					return writer.ToString();
				}
			}
		}
		///<summary>
		/// Десериализация напоминания
		///</summary>
		public static NotifyInfo DeSerialize(string xmlString)
		{
			// The reader throws XmlException if the input contains a DTD and has no resolver for
			// external resources. The cast expects a NotifyInfo root element.
			lock (Serializer)
			{
				using (System.IO.StringReader reader = new System.IO.StringReader(xmlString))
				{
					System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
					settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
					settings.XmlResolver = null;
					using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reader, settings))
					{
						return (NotifyInfo)Serializer.Deserialize(xmlReader);
					}
				}
			}
		}

		#region Private variables
		
		private string message;
		private EventType type;
		private EBEvents eventKind;
		private System.DateTime dateCreated;
		private long taskID;
		private bool isRestore;
		private double stateComplited;
		private string exceptionDescription;
		
		#endregion
	}

	/// <summary>
	/// NotifyCallbackSink Определяет метод, вызоваемый объектом типа NotifyCallback.
	/// Для обратного вызова при различении событий что бы не плодить нотификаций
	/// </summary>
	public abstract class NotifyCallbackSink : MarshalByRefObject
    {
            /// <summary>
            /// Each public method only forwards to its handler: remote callers use the public name,
            /// and subclasses override the matching On method.
            /// </summary>
            public void NotifyCallback(NotifyInfo NI)
            {
                OnNotifyCallback(NI);
            }
            protected abstract void OnNotifyCallback(NotifyInfo NI);
            /// <summary>
            /// Returning null gives the object no lease, so remoting does not disconnect the sink
            /// when a lease period runs out while callers still hold proxies.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                // infinite lifetime
                return null;
            }
            
            public void OverwriteCallback(OverwriteRequest request)
            {
                OnOverwriteCallback(request);
            }
            
            protected abstract void OnOverwriteCallback(OverwriteRequest request);
            
            public void NotFoundCallback(NotFoundRequest request)
            {
                OnNotFoundCallback(request);
            }
            
            protected abstract void OnNotFoundCallback(NotFoundRequest request);
            
            /// <summary>
            /// The public name uses "Ftp" and the handler uses "FTP"; subclasses must override
            /// OnFTPPasswordCallback.
            /// </summary>
            public void FtpPasswordCallback(string ftpAddress)
            {
                OnFTPPasswordCallback(ftpAddress);
            }
            
            protected abstract void OnFTPPasswordCallback(string ftpAddress);
            
            public void AboutCallback()
            {
                OnAboutCallback();
            }
            
            protected abstract void OnAboutCallback();

    }
}
