/*
 * Holds the alert choices for five task events: task started, completed, aborted, error and
 * warning. For each event it keeps a balloon flag, a sound flag with a sound file path, and an
 * email flag. All of these are stored as one XML string in a value named Alerts under the current
 * user's registry. LoadSettings reads that string, turns it back into an object through the shared
 * XmlSerializer and copies the five event settings onto this instance. Whenever the key or value
 * is missing or cannot be read, SaveSettings writes the current values instead, so the
 * constructor's defaults get stored on first use. GetEventSetting picks one of the five settings
 * for an incoming notification.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;

namespace NORREMEX.ExtraBackup.Common
{
    [Serializable()]
    public class AlertSettings
    {        
        /// <summary>
        /// The serializer is built once per process and shared by all instances. Serialize and
        /// DeSerialize both lock on it, so only one thread uses it at a time.
        /// </summary>
        private static XmlSerializer Serializer = new XmlSerializer(typeof(AlertSettings));
        
        /// <summary>
        /// Sets the defaults: each event gets its own setting object with balloon, sound and email
        /// off, and a sound file under Media\Male Voice in the process's current directory at the
        /// moment of construction. For example, with a current directory of C:\App the Completed
        /// sound becomes C:\App\Media\Male Voice\MaleTaskFinished.wav. XmlSerializer also runs this
        /// constructor when reading, so these defaults stay for any element the stored XML lacks.
        /// </summary>
        public AlertSettings()
        {
            string pathStr = Environment.CurrentDirectory + "\\Media\\Male Voice\\";
            this.Completed = new AlertEventSetting();
            this.Started = new AlertEventSetting();
            this.Aborted = new AlertEventSetting();
            this.Error = new AlertEventSetting();
            this.Warning = new AlertEventSetting();

            this.Completed.FilePath = pathStr + "MaleTaskFinished.wav";
            this.Started.FilePath     = pathStr + "MaleTaskStarted.wav";
            this.Aborted.FilePath     = pathStr + "MaleTaskAborted.wav";
            this.Error.FilePath       = pathStr + "MaleError.wav";
            this.Warning.FilePath     = pathStr + "MaleWarning.wav";
        }
        
        private AlertEventSetting _completed;
        public AlertEventSetting Completed
        {
            get
            {
                return _completed;
            }
            set
            {
                _completed = value;
            }
        }

        private AlertEventSetting _started;
        public AlertEventSetting Started
        {
            get
            {
                return _started;
            }
            set
            {
                _started = value;
            }
        }
        
        private AlertEventSetting _aborted;
        public AlertEventSetting Aborted
        {
            get
            {
                return _aborted;
            }
            set
            {
                _aborted = value;
            }
        }

        private AlertEventSetting _error;
        public AlertEventSetting Error
        {
            get
            {
                return _error;
            }
            set
            {
                _error = value;
            }
        }

        private AlertEventSetting _warning;
        public AlertEventSetting Warning
        {
            get
            {
                return _warning;
            }
            set
            {
                _warning = value;
            }
        }

        /// <summary>
        ///  Loads the alert settings.
        /// </summary>
        public void LoadSettings()
        {
            // Opens the key read-only; writing is done by SaveSettings, which opens its own
            // writable handle.
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(Settings.myRegKey + "\\Settings\\");
            try
            {
                //no settings found in Registry, we need to create new settings
                if (rKey == null)
                {                    
                    SaveSettings();
                }
                else
                {
                    // Convert.ToString turns a missing value (null) into an empty string, so a
                    // missing Alerts value and an empty one both lead to saving the defaults.
                    string Alerts = Convert.ToString(rKey.GetValue("Alerts"));
                    if (string.IsNullOrEmpty(Alerts))
                    {
                        SaveSettings();
                        return;
                    }

                    // Only the five event settings are copied; the deserialized object itself is
                    // then dropped. If the XML cannot be read, the exception skips all five
                    // assignments, and the catch writes this instance's unchanged values over the
                    // stored ones.
                    AlertSettings AS = AlertSettings.DeSerialize(Convert.ToString(rKey.GetValue("Alerts")));
                    this.Started = AS.Started;
                    this.Warning = AS.Warning;
                    this.Aborted = AS.Aborted;
                    this.Completed = AS.Completed;
                    this.Error = AS.Error;
                }
            }
            catch
            {
                SaveSettings();
            }
            finally
            {
                // Runs on every path, including the early return after an empty value, so the read
                // handle is always released.
                if (rKey != null) rKey.Close();
            }
        }

        /// <summary>
        ///  Saves the alert settings.
        /// </summary>
        public void SaveSettings()
        {
            // CreateSubKey opens the key writable and creates it if absent, so this also works on
            // the first run; the whole object replaces any earlier Alerts value.
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + "\\Settings\\");
            rKey.SetValue("Alerts", this.Serialize());
            rKey.Close();
        }

        /// <summary>
        ///  Gets the event setting for NotifyInfo.
        /// </summary>
        /// <param name="NI">Event notification</param>
        /// <returns>The matching event setting or null</returns>
        public AlertEventSetting GetEventSetting(NotifyInfo NI)
        {
            // Only Started, Completed, Aborted, Error and Warning have a setting. Every other
            // event yields null, including Task_Copy_Completed, which leaves the switch through
            // break, so callers must check for null. A null NI throws a NullReferenceException
            // here.
            switch (NI.Event)
            {
                case EBEvents.Task_Created:
                    return null;                    
                case EBEvents.Task_Changed:
                    return null;  
                case EBEvents.Task_Deleted:
                    return null;
                case EBEvents.Task_Started:
                    return Started;
                case EBEvents.Task_Copy_Completed:
                    break;
                case EBEvents.Task_Completed:
                    return Completed;
                case EBEvents.Task_Aborted:
                    return Aborted;
                case EBEvents.Error:
                    return Error;
                case EBEvents.Warning:
                    return Warning;
                case EBEvents.Task_Copy_Start:
                    return null;
                default:
                    return null;
            }
            return null;
        }

        #region XML serialization/deserialization

        /// <summary>
        /// Serializes current AlertSettings object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public string Serialize()
        {
            lock (Serializer)
            { 
                using (StringWriter sw = new StringWriter())
                {
                    // StringWriter reports UTF-16 as its encoding, so the XML declaration written
                    // here names utf-16; the string is stored unchanged.
                    Serializer.Serialize(sw, this);
                    return sw.ToString();
                }
            }
        }

        /// <summary>
        /// Deserializes an xml string into AlertSettings object
        /// </summary>
        /// <param name="xmlString">string XML value</param>
        /// <returns>AlertSettings object</returns>
        public static AlertSettings DeSerialize(string xmlString)
        {
            lock (Serializer)
            {
                using (StringReader sr = new StringReader(xmlString))
                {
                    // XML that is malformed or does not match this type throws
                    // InvalidOperationException; LoadSettings catches it and rewrites the stored
                    // value.
                    return (AlertSettings)Serializer.Deserialize(sr);
                }
            }
        }

        #endregion
        
    }

    

    /// <summary>
    /// Event settings
    /// </summary>
    [Serializable()]
    public class AlertEventSetting
    {        

        /// <summary>
        /// FilePath starts empty rather than null; the AlertSettings constructor replaces it with a
        /// default sound path for each of its five events.
        /// </summary>
        public AlertEventSetting()
        {
            FilePath = String.Empty;
        }
        
        private bool _showBalloon;
        public bool ShowBalloon
        {
            get
            {
                return _showBalloon;
            }
            set
            {
                _showBalloon = value;
            }
        }

        private bool _playSound;
        public bool PlaySound
        {
            get
            {
                return _playSound;
            }
            set
            {
                _playSound = value;
            }
        }

        private string _filePath;
        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
            }
        }

        private bool _sendEmail;
        public bool SendEmail
        {
            get
            {
                return _sendEmail;
            }
            set
            {
                _sendEmail = value;
            }
        }
    }
}
