using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using static NORREMEX.ExtraBackup.Common.Translator;


namespace NORREMEX.ExtraBackup.Common
{
    /// <summary>
    /// Основной класс задачи
    /// </summary>
    [Serializable]
    public class Task
    {

	#region "Ключи реестра"
        #region "Конструктор"
        public Task()
        {
            // The ID is chosen before anything else because it names the registry subkeys and keys
            // the encryption of every stored password.
            this.ID = GenerateTaskID();
            this.Name = Constant.Task_Name;
            this.Enabled = true;
            this.Group = string.Empty;
            // Load calls Filters.Clear() and then Add, so this list must not be null before Load
            // runs.
            this.Filters = new List<Filter>();
            // DateTime.MinValue marks a task that has never run. Load falls back to the same value
            // when LastRun is missing or unreadable.
            this.LastRunDate = System.DateTime.MinValue;
            // -1 marks a size that has never been measured. Load keeps the same meaning by
            // defaulting a missing BackupSize or SourceSize value to -1.
            this.BackUpSize = -1;
            this.SourceSize = -1;
        }
        #endregion
        #region "Операции с задачами"
        /// <summary>
        /// ID задачи
        /// </summary>
        private long _ID;
        public long ID
        {
            get {return _ID;}
            set {_ID = value;}
        }

        /// <summary>
        /// Название задачи
        /// </summary>
        private string _Name;
        public string Name
        {
            get {return _Name;}
            set {_Name = value;}
        }

        /// <summary>
        /// Задача активна
        /// </summary>
        private bool _Enabled;
        public bool Enabled
        {
            get {return _Enabled;}
            set {_Enabled = value;}
        }

        /// <summary>
        /// Имя пользователя для запуска задачи
        /// </summary>
        private string _User_login_LOCAL;
        public string User_login_LOCAL
        {
            get {return _User_login_LOCAL;}
            set {_User_login_LOCAL = value;}
        }

        /// <summary>
        /// Дата последнего запуска задачи
        /// </summary>
        private System.DateTime _LastRunDate;
        public System.DateTime LastRunDate
        {
            get {return _LastRunDate;}
            set {_LastRunDate = value;}
        }

        /// <summary>
        /// Размер бекапа
        /// </summary>
        private long _BackUpSize;
        public long BackUpSize
        {
            get {return _BackUpSize;}
            set {_BackUpSize = value;}
        }

        /// <summary>
        /// Размер исходников
        /// </summary>
        private long _SourceSize;
        public long SourceSize
        {
            get {return _SourceSize;}
            set {_SourceSize = value;}
        }

        /// <summary>
        /// Сатус задачи
        /// </summary>
        private int _status = 2;
        /// <summary>
        /// The default status is 2. The shown code never changes it, and Save and Load do not store
        /// it.
        /// </summary>
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Пароль пользователя локальной сети, для записи в сетевую папку с правами записи
        /// </summary>
        private System.Security.SecureString _User_password_LOCAL = new System.Security.SecureString();
        /// <summary>
        /// The value is kept in a SecureString. Every get builds a new managed string, and every
        /// set replaces the SecureString with a new one.
        /// </summary>
        public string User_password_LOCAL
        {
            get {return GetString(this._User_password_LOCAL);}
            // GetSecureString enumerates value, so assigning null throws NullReferenceException.
            // An empty string stores an empty SecureString.
            set {this._User_password_LOCAL = GetSecureString(value);}
        }
        #endregion
        #region "Операции с задачами"
        /// <summary>
        /// группа в которую включена данная задача.
        /// По умолчанию без группы
        /// </summary>
        private string _Group;
        public string Group
        {
            get {return _Group;}
            set {_Group = value;}
        }
        #endregion
        #region "Операции с файлами"
        /// <summary>
        /// список фильтров. По умолчанию создается пустой список.
        /// </summary>
        private List<Filter> _Filters;
        public List<Filter> Filters
        {
            get {return _Filters;}
            set {_Filters = value;}
        }
        /// <summary>
        ///  Список каталогов. Сохраняется результат работы просмора каталогов
        /// </summary>
        private string _TaskSourceList;
        public string TaskSourceList
        {
            get {return _TaskSourceList;}
            set {_TaskSourceList = value;}
        }

        /// <summary>
        /// Общий "переключатель" вида резервной копии
        /// </summary>
        public DestinationVariant Task_destination = DestinationVariant.LANorLOCAL;
        /// <summary>
        /// Обработчик дополнительных параметров для вида "переключателя" резервной копии
        /// </summary>
        /// <param name="value">состояние "переключателя"</param>
        /// <returns></returns>
        public static DestinationVariant Task_destination_Converter(object value) {
            try {
                // ignoreCase is true, so "ftp" and "FTP" both parse. Enum.Parse also accepts a
                // numeric string such as "1", and a number that is not defined still produces an
                // enum value outside the three variants.
                return (DestinationVariant)Enum.Parse(typeof(DestinationVariant), value.ToString(), true);
            } catch {return DestinationVariant.LANorLOCAL;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "LocalorLANPath"
        /// </summary>
        private string _Task_destinationLocalPath;
        public string Task_destinationLocalPath
        {
            get {return _Task_destinationLocalPath;}
            set {_Task_destinationLocalPath = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private string _Task_destinationFTPAddr;
        public string Task_destinationFTPAddr
        {
            get {return _Task_destinationFTPAddr;}
            set {_Task_destinationFTPAddr = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private string _Task_destinationFTPPath;
        public string Task_destinationFTPPath
        {
            get {return _Task_destinationFTPPath;}
            set {_Task_destinationFTPPath = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private int _Task_destinationFTPPort;
        public int Task_destinationFTPPort
        {
            get {return _Task_destinationFTPPort;}
            set {_Task_destinationFTPPort = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private string _Task_destinationFTPLogin;
        public string Task_destinationFTPLogin
        {
            get {return _Task_destinationFTPLogin;}
            set {_Task_destinationFTPLogin = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private System.Security.SecureString _Task_destinationFTPPass = new System.Security.SecureString();
        public string Task_destinationFTPPass
        {
            get {return GetString(this._Task_destinationFTPPass);}
            set {this._Task_destinationFTPPass = GetSecureString(value);}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private bool _Task_destinationFTPPassive;
        public bool Task_destinationFTPPassive
        {
            get {return _Task_destinationFTPPassive;}
            set {_Task_destinationFTPPassive = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "REMOVABLE"
        /// </summary>
        private bool _DR_EnableSmartDetect;
        public bool DR_EnableSmartDetect
        {
            get {return _DR_EnableSmartDetect;}
            set {_DR_EnableSmartDetect = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "REMOVABLE"
        /// </summary>
        private string _DR_VolumeLetter;
        public string DR_VolumeLetter
        {
            get {return _DR_VolumeLetter;}
            set { _DR_VolumeLetter = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "REMOVABLE"
        /// </summary>
        private string _DR_VolumeSN;
        public string DR_VolumeSN
        {
            get {return _DR_VolumeSN;}
            set {_DR_VolumeSN = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "REMOVABLE"
        /// </summary>
        private string _DR_VolumeLabel;
        public string DR_VolumeLabel
        {
            get {return _DR_VolumeLabel;}
            set {_DR_VolumeLabel = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "REMOVABLE"
        /// </summary>
        private string _DR_DestinationFolder;
        public string DR_DestinationFolder
        {
            get {return _DR_DestinationFolder;}
            set {_DR_DestinationFolder = value;}
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private bool _Task_destinationFTPAdvProxiUse = false;
        public bool Task_destinationFTPAdvProxiUse
        {
            get { return this._Task_destinationFTPAdvProxiUse; }
            set { this._Task_destinationFTPAdvProxiUse = value; }
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private string _Task_destinationFTPAdvProxiAddr = "";
        public string Task_destinationFTPAdvProxiAddr
        {
            get { return this._Task_destinationFTPAdvProxiAddr; }
            set { this._Task_destinationFTPAdvProxiAddr = value; }
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private int _Task_destinationFTPAdvProxiPort = 21;
        /// <summary>
        /// 21 is the standard FTP control port. Load reads this property with Convert.ToInt32,
        /// which turns a missing value (null) into 0 rather than 21.
        /// </summary>
        public int Task_destinationFTPAdvProxiPort
        {
            get { return this._Task_destinationFTPAdvProxiPort; }
            set { this._Task_destinationFTPAdvProxiPort = value; }
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private bool _Task_destinationFTPAdvProxiAuth = false;
        public bool Task_destinationFTPAdvProxiAuth
        {
            get { return this._Task_destinationFTPAdvProxiAuth; }
            set { this._Task_destinationFTPAdvProxiAuth = value; }
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private string _Task_destinationFTPAdvProxiLogin = "";
        public string Task_destinationFTPAdvProxiLogin
        {
            get { return this._Task_destinationFTPAdvProxiLogin; }
            set { this._Task_destinationFTPAdvProxiLogin = value; }
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private System.Security.SecureString _Task_destinationFTPAdvProxiPass = new System.Security.SecureString();
        public string Task_destinationFTPAdvProxiPass
        {
            get { return GetString(this._Task_destinationFTPAdvProxiPass); }
            set { this._Task_destinationFTPAdvProxiPass = GetSecureString(value); }
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private int _Task_destinationFTPAdvProxiNumberConnect = 1000;
        public int Task_destinationFTPAdvProxiNumberConnect
        {
            get { return this._Task_destinationFTPAdvProxiNumberConnect; }
            set { this._Task_destinationFTPAdvProxiNumberConnect = value; }
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private int _Task_destinationFTPAdvProxiPause = 60; 
        public int Task_destinationFTPAdvProxiPause
        {
            get { return this._Task_destinationFTPAdvProxiPause; }
            set { this._Task_destinationFTPAdvProxiPause = value; }
        }
        /// <summary>
        /// Доп. параметр для вида резервной копии "FTP"
        /// </summary>
        private int _Task_destinationFTPAdvProxiTimeout = 60;
        public int Task_destinationFTPAdvProxiTimeout
        {
            get { return this._Task_destinationFTPAdvProxiTimeout; }
            set { this._Task_destinationFTPAdvProxiTimeout = value; }
        }
        /// <summary>
        /// Пароль шифрования результирующего архива для задачи
        /// </summary>
        private System.Security.SecureString _TaskCompressPassword = new System.Security.SecureString();
        public string TaskCompressPassword
        {
            get {return GetString(this._TaskCompressPassword);}
            set {this._TaskCompressPassword = GetSecureString(value);}
        }
        /// <summary>
		/// Флаг, определяет использовать или нет проверку, когда производится копирование файла
		/// </summary>
        private bool checkbackup = true;
        public bool CheckBackup
        {

            	get { return this.checkbackup; }
            	set { this.checkbackup = value; }
        }
        /// <summary>
        /// Флаг, определяет использовать обнаружение и обработку изменений
        /// </summary>
        private bool checkFileSystemWatcher = false;
        public bool CheckFileSystemWatcher
        {
            get { return this.checkFileSystemWatcher; }
            set { this.checkFileSystemWatcher = value; }
        }
        /// <summary>
        /// Флаг, сохраняет настройки времени активности обнаружения и обработки изменений
        /// </summary>
        private long timeWorkFileSystemWatcher = 300;
        public long TimeWorkFileSystemWatcher
        {
            get { return this.timeWorkFileSystemWatcher; }
            set { this.timeWorkFileSystemWatcher = value; }
        }
        #endregion
        #endregion
        #region "Функции"
        /// <summary>
		/// Устанавливает время последнего запуска для задачи
        /// </summary>
        public void SetLastRunDate() {
            // DateTime.Now is local time. RegistryKey.SetValue stores a DateTime as a REG_SZ
            // string formatted with the current culture, and Load parses it back with
            // Convert.ToDateTime in the current culture. A value written under one culture setting
            // may fail to parse under another; Load then falls back to MinValue.
            this.LastRunDate = DateTime.Now;
            //сохраняем настройки задачи
            RegistryKey regTask_Main = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Main", this.ID));
            // This writes only the LastRun value, straight to the Main subkey, without calling
            // Save. It does not depend on Name or ID passing Save's guard.
            regTask_Main.SetValue("LastRun", this.LastRunDate);
            regTask_Main.Close();

        }

        /// <summary>
        /// Устанавливает размер резервной копии
        /// </summary>
        public void SetBackUpSize(long backupSize)
        {
            this.BackUpSize = backupSize;
            //сохраняем настройки задачи
            RegistryKey regTask_Main = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Main", this.ID));
            // A long is not an int, so SetValue stores it as REG_SZ text, for example "1048576".
            // Load reads it back with Convert.ToInt64.
            regTask_Main.SetValue("BackupSize", this.BackUpSize);
            regTask_Main.Close();
        }
        /// <summary>
        /// Устанавливает размер исходных данных
        /// </summary>
        public void SetSourceSize(long sourceSize)
        {
            this.SourceSize = sourceSize;
            //сохраняем настройки задачи
            RegistryKey regTask_Main = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Main", this.ID));
            regTask_Main.SetValue("SourceSize", this.SourceSize);
            regTask_Main.Close();
        }
        /// <summary>
		/// Сохраняет задачу для учетного пользователя.
        /// </summary>
        public void Save() {
            //структура ключей в реестре
            RegistryKey regTask_Main = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Main", this.ID));
            RegistryKey regTask_Source = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Source", this.ID));
            RegistryKey regTask_Destination = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Destination", this.ID));
            // The Shedule subkey is created here but no values are written to it, and Load opens
            // it without reading from it.
            RegistryKey regTask_Shedule = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Shedule", this.ID));
            RegistryKey regTask_Options = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Options", this.ID));

            //перестраховка
            if ((this.Name != "") && (this.ID != 0  )) {
                
                //сохраняем настройки задачи
                regTask_Main.SetValue("Name", this.Name);
                regTask_Main.SetValue("Group", this.Group);
                // SetValue stores a bool as the REG_SZ text "True" or "False", which
                // Convert.ToBoolean parses back in Load.
                regTask_Main.SetValue("Enabled", this.Enabled);
                
                regTask_Main.SetValue("UserName", this.User_login_LOCAL);
                // Each password is encrypted with the task ID as its key. Changing ID after saving
                // makes the stored values unreadable for Load, which decrypts with the ID it reads
                // back.
                regTask_Main.SetValue("UserPass", Crypto.Encrypt(this.User_password_LOCAL, this.ID));
                // The ID is stored as a value as well as in the key path, because Load takes
                // this.ID from this value rather than from its taskID argument.
                regTask_Main.SetValue("TaskID", this.ID);
                regTask_Source.SetValue("Source", this.TaskSourceList);

                int filterCount = 0;
                // The numbered subkeys of an earlier save are removed first, so a filter taken out of
                // the list does not come back on Load.
                Registry.CurrentUser.DeleteSubKeyTree(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Filters", this.ID), false);
                foreach (Filter filter in this.Filters) {
                    // Filters are stored in numbered subkeys 0, 1, 2… in list order. Load
                    // enumerates GetSubKeyNames, which returns names in registry order, not
                    // numeric order, so ten or more filters may come back in a different order,
                    // such as 0, 1, 10, 2.
                    RegistryKey regTask_Filters = Registry.CurrentUser.CreateSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Filters\\{1}", this.ID, filterCount));
                    filterCount = filterCount + 1;
                    // An enum is stored by SetValue as its name text. Load converts it back
                    // through Filter.filter_Type_Converter.
                    regTask_Filters.SetValue("FilterType", filter.filter_type);
                    regTask_Filters.SetValue("FilterEnabled", filter.filter_enabled);
                    regTask_Filters.SetValue("FilterName", filter.Filter_Name);
                    regTask_Filters.SetValue("FilterInclude", filter.filter_include);
                    // Only the values belonging to the filter's own type are written. Load reads
                    // the same set for each type, so a new filter field must be added to both
                    // switches.
                    switch (filter.filter_type)
                    {
                        case Filter.filter_Type.file:
                            regTask_Filters.SetValue("FileMathing", filter.file_nameMathing);
                            regTask_Filters.SetValue("FileMaskedText", filter.file_masked_text);
                            break;
                        case Filter.filter_Type.folder:
                            regTask_Filters.SetValue("FolderEmpty", filter.folder_empty);
                            regTask_Filters.SetValue("FolderMaskedText", filter.folder_text);
                            break;
                        case Filter.filter_Type.dateTime:
                            regTask_Filters.SetValue("DateTimeType", filter.datetime_type);
                            regTask_Filters.SetValue("DateTimeVariant", filter.datetime_variant);
                            regTask_Filters.SetValue("DateTimeCount", filter.datetime_count_unit);
                            regTask_Filters.SetValue("DateTimeDateStart", filter.datetime_dateStart);
                            regTask_Filters.SetValue("DateTimeDateEnd", filter.datetime_dateEnd);
                            regTask_Filters.SetValue("DateTimeTimeStart", filter.datetime_timeStart);
                            regTask_Filters.SetValue("DateTimeTimeEnd", filter.datetime_timeEned);
                            break;
                        case Filter.filter_Type.attributes:
                            regTask_Filters.SetValue("AttributesArchive", filter.attributes_Archive);
                            regTask_Filters.SetValue("AttributesCompressed", filter.attributes_Compressed);
                            regTask_Filters.SetValue("AttributesEncripted", filter.attributes_Encripted);
                            regTask_Filters.SetValue("AttributesHidden", filter.attributes_Hidden);
                            regTask_Filters.SetValue("AttributesReaadOnly", filter.attributes_ReaadOnly);
                            regTask_Filters.SetValue("AttributesSystem", filter.attributes_System);
                            break;
                        case Filter.filter_Type.size:
                            regTask_Filters.SetValue("SizeType", filter.size_type);
                            regTask_Filters.SetValue("SizeVariant", filter.size_variant);
                            regTask_Filters.SetValue("SizeSize", filter.size_size);
                            break;
                    }
                    regTask_Filters.Close();
                }

                // Destination values common to every variant are written unconditionally, so
                // removable-drive identifiers stay stored even when FTP or local is selected.
                regTask_Destination.SetValue("destinationType", this.Task_destination);
                regTask_Destination.SetValue("destinationRM_Letter", this.DR_VolumeLetter);
                regTask_Destination.SetValue("destinationRM_Label", this.DR_VolumeLabel);
                regTask_Destination.SetValue("destinationRM_SN", this.DR_VolumeSN);
                regTask_Destination.SetValue("destinationRM_UseSmart", this.DR_EnableSmartDetect);

                // Only the settings for the selected variant are written. Values left from a
                // previously selected variant stay in the key and are ignored by Load, whose
                // switch reads only the current variant.
                switch (this.Task_destination) {
                    case DestinationVariant.LANorLOCAL:
                        regTask_Destination.SetValue("destinationLocalPath", this.Task_destinationLocalPath);
                        break;
                    case DestinationVariant.REMOVABLE:
                        regTask_Destination.SetValue("destinationRM_Folder", this.DR_DestinationFolder);
                        break;
                    case DestinationVariant.FTP:
                        regTask_Destination.SetValue("destinationFTPAddr", this.Task_destinationFTPAddr);
                        regTask_Destination.SetValue("destinationFTPPath", this.Task_destinationFTPPath);
                        regTask_Destination.SetValue("destinationFTPPort", this.Task_destinationFTPPort);
                        regTask_Destination.SetValue("destinationFTPLogin", this.Task_destinationFTPLogin);
                        regTask_Destination.SetValue("destinationFTPPass", Crypto.Encrypt(this.Task_destinationFTPPass, this.ID));
                        regTask_Destination.SetValue("destinationFTPPassive", this.Task_destinationFTPPassive);
                        regTask_Destination.SetValue("destinationFTPAdvProxiUse", this.Task_destinationFTPAdvProxiUse);
                        regTask_Destination.SetValue("destinationFTPAdvProxiAddr", this.Task_destinationFTPAdvProxiAddr);
                        regTask_Destination.SetValue("destinationFTPAdvProxiPort", this.Task_destinationFTPAdvProxiPort);
                        regTask_Destination.SetValue("destinationFTPAdvProxiAuth", this.Task_destinationFTPAdvProxiAuth);
                        regTask_Destination.SetValue("destinationFTPAdvProxiLogin", this.Task_destinationFTPAdvProxiLogin);
                        regTask_Destination.SetValue("destinationFTPAdvProxiPass", Crypto.Encrypt(this.Task_destinationFTPAdvProxiPass, this.ID));
                        regTask_Destination.SetValue("destinationFTPAdvProxiNumberConnect", this.Task_destinationFTPAdvProxiNumberConnect);
                        regTask_Destination.SetValue("destinationFTPAdvProxiPause", this.Task_destinationFTPAdvProxiPause);
                        regTask_Destination.SetValue("destinationFTPAdvProxiTimeout", this.Task_destinationFTPAdvProxiTimeout);
                        break;
                }

                // The archive password is encrypted with the task ID, the same as the other stored
                // passwords.
                regTask_Options.SetValue("TaskCompressPassword", Crypto.Encrypt(this.TaskCompressPassword, this.ID));
                regTask_Options.SetValue("CheckBackup", this.CheckBackup);
                regTask_Options.SetValue("CheckFileSystemWatcher", this.CheckFileSystemWatcher);
                // A long is stored as REG_SZ text, like BackupSize.
                regTask_Options.SetValue("TimeWorkFileSystemWatcher", this.TimeWorkFileSystemWatcher);
            }
            CloseKeys(regTask_Main, regTask_Source, regTask_Destination, regTask_Shedule, regTask_Options);
        }
        /// <summary>
		/// Загружает задачу для учетного пользователя
        /// </summary>
        /// <param name="taskID">ID задачи для загрузки</param>
        /// <returns></returns>
        public bool Load(long taskID) {
            //структура ключей в реестре
            RegistryKey regMain_Task;
            RegistryKey regSource_Task;
            RegistryKey regFilters_Task;
            RegistryKey regDestination_Task;
            RegistryKey regShedule_Task;
            RegistryKey regOptions_Task;

            // OpenSubKey returns null for a missing key rather than throwing. This catch handles
            // failures such as denied access, and returns false before any property has changed.
            try {
                regMain_Task = Registry.CurrentUser.OpenSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Main", taskID));
                regSource_Task = Registry.CurrentUser.OpenSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Source", taskID));
                regDestination_Task = Registry.CurrentUser.OpenSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Destination", taskID));
                regShedule_Task = Registry.CurrentUser.OpenSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Shedule", taskID));
                regOptions_Task = Registry.CurrentUser.OpenSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Options", taskID));
                regFilters_Task = Registry.CurrentUser.OpenSubKey(Settings.myRegKey + string.Format("\\Tasks\\{0}\\Filters", taskID));
            } catch {return false;}
            // Every key opened above is closed on each way out of Load.
            RegistryKey[] openedKeys = {regMain_Task, regSource_Task, regFilters_Task, regDestination_Task, regShedule_Task, regOptions_Task};

            // Without a Main subkey the task does not exist and nothing is changed. Every other
            // subkey may still be null; the calls on it then throw and are absorbed by the
            // surrounding try blocks.
            if (regMain_Task != null) {
                //загружаем настройки задачи
                try {
                    this.Name = Convert.ToString(regMain_Task.GetValue("Name"));
                } catch {
                }
                try {
                    // This.ID is replaced before the passwords are decrypted because Decrypt uses
                    // this.ID as its key. The stored TaskID value, not the taskID argument,
                    // decides the key.
                    this.ID = Convert.ToInt64(regMain_Task.GetValue("TaskID"));
                } catch {
                }
                try {
                    this.Group = Convert.ToString(regMain_Task.GetValue("Group"));
                } catch {
                }
                try {
                    this.Enabled = Convert.ToBoolean(regMain_Task.GetValue("Enabled"));
                } catch {
                }
                try {
                    this.User_login_LOCAL = Convert.ToString(regMain_Task.GetValue("UserName"));                      
                } catch {
                }
                try {
                    // Each value has its own try, so an unreadable value leaves that property at
                    // its previous value instead of aborting the load.
                    this.User_password_LOCAL = Crypto.Decrypt(Convert.ToString(regMain_Task.GetValue("UserPass")), this.ID);
                } catch {}
                try {
                    // The -1 default covers tasks saved before BackupSize was first written,
                    // matching the constructor's "not measured" marker.
                    this.BackUpSize = Convert.ToInt64(regMain_Task.GetValue("BackupSize", -1));
                } catch { }
                try {
                    this.SourceSize = Convert.ToInt64(regMain_Task.GetValue("SourceSize", -1));
                } catch { }
                //перестраховка
                if ((this.Name != "") && (this.ID != 0)) {
                    try {
                        this.LastRunDate = Convert.ToDateTime(regMain_Task.GetValue("LastRun", System.DateTime.MinValue));
                    } catch {
                        this.LastRunDate = System.DateTime.MinValue;
                    }
                    try {
                        this.TaskSourceList = Convert.ToString(regSource_Task.GetValue("Source"));
                    } catch {}
                    try {
                        // The list is cleared before reading, so a second Load on the same object
                        // does not append duplicates. If an exception occurs partway through, the
                        // filters read so far remain.
                        this.Filters.Clear();
                        if (regFilters_Task != null) {
                            System.String[] subKeysFliters = regFilters_Task.GetSubKeyNames();
                            foreach (string subKeysFliter in subKeysFliters) {
                                RegistryKey regsubKey = regFilters_Task.OpenSubKey(subKeysFliter);
                                // A subkey that cannot be opened is skipped and the remaining
                                // filters are still read.
                                if (regsubKey == null) {continue;}
                                try {
                                    Filter filter = new Filter();
                                    filter.filter_type = Filter.filter_Type_Converter(regsubKey.GetValue("FilterType"));
                                    filter.filter_Name = Convert.ToString(regsubKey.GetValue("FilterName"));
                                    filter.filter_include = Convert.ToBoolean(regsubKey.GetValue("FilterInclude"));
                                    filter.filter_enabled = Convert.ToBoolean(regsubKey.GetValue("FilterEnabled"));
                                    switch (filter.filter_type)
                                    {
                                        case Filter.filter_Type.file:
                                            filter.file_nameMathing = Convert.ToBoolean(regsubKey.GetValue("FileMathing"));
                                            filter.file_masked_text = Convert.ToString(regsubKey.GetValue("FileMaskedText"));
                                            break;
                                        case Filter.filter_Type.folder:
                                            filter.folder_empty = Convert.ToBoolean(regsubKey.GetValue("FolderEmpty"));
                                            filter.folder_text = Convert.ToString(regsubKey.GetValue("FolderMaskedText"));
                                            break;
                                        case Filter.filter_Type.dateTime:
                                            filter.datetime_type = Filter.datetime_type_Converter(regsubKey.GetValue("DateTimeType"));
                                            filter.datetime_variant = Filter.datetime_variant_Converter(regsubKey.GetValue("DateTimeVariant"));
                                            filter.datetime_count_unit = Convert.ToInt32(regsubKey.GetValue("DateTimeCount"));
                                            filter.datetime_dateStart = Convert.ToDateTime(regsubKey.GetValue("DateTimeDateStart"));
                                            filter.datetime_dateEnd = Convert.ToDateTime(regsubKey.GetValue("DateTimeDateEnd"));
                                            filter.datetime_timeStart = Convert.ToDateTime(regsubKey.GetValue("DateTimeTimeStart"));
                                            filter.datetime_timeEned = Convert.ToDateTime(regsubKey.GetValue("DateTimeTimeEnd"));
                                            break;
                                        case Filter.filter_Type.attributes:
                                            filter.attributes_Archive = Convert.ToBoolean(regsubKey.GetValue("AttributesArchive"));
                                            filter.attributes_Compressed = Convert.ToBoolean(regsubKey.GetValue("AttributesCompressed"));
                                            filter.attributes_Encripted = Convert.ToBoolean(regsubKey.GetValue("AttributesEncripted"));
                                            filter.attributes_Hidden = Convert.ToBoolean(regsubKey.GetValue("AttributesHidden"));
                                            filter.attributes_ReaadOnly = Convert.ToBoolean(regsubKey.GetValue("AttributesReaadOnly"));
                                            filter.attributes_System = Convert.ToBoolean(regsubKey.GetValue("AttributesSystem"));
                                            break;
                                        case Filter.filter_Type.size:
                                            filter.size_type = Filter.size_type_Converter(regsubKey.GetValue("SizeType"));
                                            filter.size_variant = Filter.size_variant_Converter(regsubKey.GetValue("SizeVariant"));
                                            filter.size_size = Convert.ToInt64(regsubKey.GetValue("SizeSize"));
                                            break;
                                    }
                                    // A filter is added only after all its values were read. A
                                    // conversion error skips only this filter; the rest are still read.
                                    this.Filters.Add(filter);
                                } catch {} finally {regsubKey.Close();}
                            }
                        }
                    } catch {}

                    try {
                        // The variant is parsed first because the switch below chooses which
                        // values to read from it.
                        this.Task_destination = Task_destination_Converter(regDestination_Task.GetValue("destinationType"));
                        this.DR_EnableSmartDetect = Convert.ToBoolean(regDestination_Task.GetValue("destinationRM_UseSmart"));
                        this.DR_VolumeLetter = Convert.ToString(regDestination_Task.GetValue("destinationRM_Letter"));
                        this.DR_VolumeLabel = Convert.ToString(regDestination_Task.GetValue("destinationRM_Label"));
                        this.DR_VolumeSN = Convert.ToString(regDestination_Task.GetValue("destinationRM_SN"));

                        switch (this.Task_destination) {
                            case DestinationVariant.LANorLOCAL:
                                this.Task_destinationLocalPath = Convert.ToString(regDestination_Task.GetValue("destinationLocalPath"));
                                break;
                            case DestinationVariant.REMOVABLE:
                                this.DR_DestinationFolder = Convert.ToString(regDestination_Task.GetValue("destinationRM_Folder"));
                                break;
                            case DestinationVariant.FTP:
                                this.Task_destinationFTPAddr = Convert.ToString(regDestination_Task.GetValue("destinationFTPAddr"));
                                this.Task_destinationFTPPath = Convert.ToString(regDestination_Task.GetValue("destinationFTPPath"));
                                // Convert.ToInt32(null) is 0, so a missing port loads as 0 instead
                                // of throwing.
                                this.Task_destinationFTPPort = Convert.ToInt32(regDestination_Task.GetValue("destinationFTPPort"));
                                this.Task_destinationFTPLogin = Convert.ToString(regDestination_Task.GetValue("destinationFTPLogin"));
                                // Decrypt uses the ID read from Main, which must equal the ID the
                                // task was saved with.
                                this.Task_destinationFTPPass = Crypto.Decrypt(Convert.ToString(regDestination_Task.GetValue("destinationFTPPass")), this.ID);
                                this.Task_destinationFTPPassive = Convert.ToBoolean(regDestination_Task.GetValue("destinationFTPPassive"));
                                this.Task_destinationFTPAdvProxiUse = Convert.ToBoolean(regDestination_Task.GetValue("destinationFTPAdvProxiUse"));
                                this.Task_destinationFTPAdvProxiAddr = Convert.ToString(regDestination_Task.GetValue("destinationFTPAdvProxiAddr"));
                                this.Task_destinationFTPAdvProxiPort = Convert.ToInt32(regDestination_Task.GetValue("destinationFTPAdvProxiPort"));
                                this.Task_destinationFTPAdvProxiAuth = Convert.ToBoolean(regDestination_Task.GetValue("destinationFTPAdvProxiAuth"));
                                this.Task_destinationFTPAdvProxiLogin = Convert.ToString(regDestination_Task.GetValue("destinationFTPAdvProxiLogin"));
                                this.Task_destinationFTPAdvProxiPass = Crypto.Decrypt(Convert.ToString(regDestination_Task.GetValue("destinationFTPAdvProxiPass")), this.ID);
                                this.Task_destinationFTPAdvProxiNumberConnect = Convert.ToInt32(regDestination_Task.GetValue("destinationFTPAdvProxiNumberConnect"));
                                this.Task_destinationFTPAdvProxiPause = Convert.ToInt32(regDestination_Task.GetValue("destinationFTPAdvProxiPause"));
                                this.Task_destinationFTPAdvProxiTimeout = Convert.ToInt32(regDestination_Task.GetValue("destinationFTPAdvProxiTimeout"));
                                break;
                        }
                    } catch { }
                    try {
                        // An exception in the password decryption skips the three options below,
                        // which then keep their current values.
                        this.TaskCompressPassword = Crypto.Decrypt(Convert.ToString(regOptions_Task.GetValue("TaskCompressPassword")), this.ID);
                        // The current value is passed as the default, so a missing CheckBackup
                        // keeps true from the field initialiser.
                        this.CheckBackup = Convert.ToBoolean(regOptions_Task.GetValue("CheckBackup", this.CheckBackup));
                        this.CheckFileSystemWatcher = Convert.ToBoolean(regOptions_Task.GetValue("CheckFileSystemWatcher", this.CheckFileSystemWatcher));
                        this.TimeWorkFileSystemWatcher = Convert.ToInt64(regOptions_Task.GetValue("TimeWorkFileSystemWatcher", this.TimeWorkFileSystemWatcher));
                    } catch {}
                    // true means Name and ID were valid. Failures in the later blocks are not
                    // reported by the return value.
                    CloseKeys(openedKeys);
                    return true;
				} else {CloseKeys(openedKeys); return false;}
			} else {CloseKeys(openedKeys); return false;}
		}
		
		/// <summary>
		/// Удаляет ключи реестра и задачу в планировщике для номреа задачи taskID
		/// </summary>
		/// <param name="taskID"></param>
		/// <returns> </returns>
		public bool Delete(long taskID)
		{
			// The existence check uses Settings.myRegKey under CurrentUser, while the removal
			// below goes through Settings.masterKey with relative paths. Both must point to the
			// same key for this to delete anything.
			RegistryKey tasks_key = Registry.CurrentUser.OpenSubKey(Settings.myRegKey + "\\Tasks");
			if (tasks_key != null)
			{
				//удаляем задачу из планировщика				
				try {
					TaskScheduler.ScheduledTasks st = new TaskScheduler.ScheduledTasks();
					try {
						string TaskToClose = taskID.ToString();
						// The scheduler task is looked up first by the bare ID, then by the name
						// "ExtraBackup_" plus the ID, so tasks created under either naming are
						// found. TaskToClose records whichever name matched.
						TaskScheduler.Task t = st.OpenTask(taskID.ToString()) ;
						if(t == null)
						{
							TaskToClose = String.Format("ExtraBackup_{0}",taskID);
							t = st.OpenTask(String.Format("ExtraBackup_{0}",taskID)) ;
						}
		                if (t !=  null)
		                {
		                    // The opened task is closed before deletion, so the handle from
		                    // OpenTask is released before DeleteTask runs on the same scheduler
		                    // entry.
		                    t.Close();
		                    st.DeleteTask(TaskToClose);
		                }
					} finally {if (st !=  null) st.Dispose();}

	                //удаляем ключи реестра
	                RegistryKey tasks_String = Settings.masterKey.OpenSubKey(String.Format("Tasks\\{0}", taskID));
	                // DeleteSubKeyTree throws if the key is missing, so it is called only when
	                // OpenSubKey found it. A task with no registry key still returns true once the
	                // scheduler step succeeded.
	                if (tasks_String != null) {tasks_String.Close(); Settings.masterKey.DeleteSubKeyTree(String.Format("Tasks\\{0}", taskID));}
                    // true is returned whether or not a scheduler task or a registry key existed.
                    // false means the Tasks key is missing or an exception occurred.
                    return true;
				} catch (Exception) {return false;} finally {tasks_key.Close();}
			} else {return false;}
		}
		/// <summary>
		/// Получает листинг файлов задачи
		/// </summary>
		/// <returns>Список файлов</returns>
		public List<string> GetFiles() 
		{
			FilterFiles flt = new FilterFiles();
			// The total size from exclude is discarded; use the overload with an out parameter to
			// get it.
			long size = 0;
			return flt.exclude(this,out size);
		}
		/// <summary>
		/// Получает листинг файлов задачи и их общий объем
		/// </summary>
		/// <param name="size">Общий размер получившегося списка файлов задачи</param>
		/// <returns>Список файлов</returns>
		public List<string> GetFiles(out long size) {
			// size must be assigned before the method returns. exclude assigns it again through
			// its own out parameter.
			size = 0;
			FilterFiles flt = new FilterFiles();
			return flt.exclude(this,out size);
		}
		/// <summary>
		/// Получает листинг каталогов задачи
		/// </summary>
		/// <returns>Список каталогов</returns>
		public List<string> GetPaths()
		{
			FilterFiles flt = new FilterFiles();
			return flt.excludePath(this);
		}
		
		/// <summary>
		/// Клонирует объект;
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{	
			// Clone creates the copy with the parameterless constructor, so the copy gets a fresh
			// ID from GenerateTaskID. The loop below copies every instance field, and the fresh ID
			// is put back afterwards, so the copy is saved under a registry key of its own.
			object clone = Activator.CreateInstance(this.GetType());
			long cloneID = ((Task)clone).ID;
			// Public and private instance fields are copied, so values kept only in private backing
			// fields such as _Name or _Group reach the copy too.
			FieldInfo[] cFields = clone.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			int i = 0;
			// The clone has the same runtime type as this, so both GetFields() calls return the
			// same fields in the same order, and index i pairs each source field with its
			// counterpart in cFields.
			foreach (FieldInfo fi in this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				// The interface lookup is on the declared field type, not the runtime value. A
				// field declared as an interface or base type holding an ICloneable object takes
				// the plain-copy branch.
				Type t = fi.FieldType.GetInterface("ICloneable",true);
				if(t != null)
				{
					//если объект поддерживает интерфейс ICloneable то он умеет себя клонировать
					ICloneable copyable = (ICloneable)fi.GetValue(this);
					// fi.GetValue(this) returns null for an unset field, such as a string never set;
					// the copy then keeps null.
					cFields[i].SetValue(clone, copyable == null ? null : copyable.Clone());
				}
				else
				{
					//а тут простое копирование
					cFields[i].SetValue(clone, fi.GetValue(this));
				}
				//если это список, то клонируем его элементы
				Type t2 = fi.FieldType.GetInterface("IEnumerable",true);
				// This runs after the field was already assigned above. For a dictionary that is not
				// ICloneable, the clone's field holds the same container reference as this, so the
				// writes below go into a container that both objects share. A list is given a
				// new one of its own first.
				if(t2 != null)
				{
					//контейнер
					System.Collections.IEnumerable container = (System.Collections.IEnumerable)fi.GetValue(this);
					//тип контейнера в клоне
					Type type1 = cFields[i].FieldType.GetInterface("IList",true);
					Type type2 = cFields[i].FieldType.GetInterface("IDictionary",true);
					int count = 0;
					if(type1 != null)
					{
                        // tmp is a new list with the same elements, so the copies written below do
                        // not replace the elements of this task's list.
                        System.Collections.IList tmp = (System.Collections.IList)Activator.CreateInstance(cFields[i].FieldType, container);
                        cFields[i].SetValue(clone, tmp);
						foreach(object obj in container)
						{
							t = obj.GetType().GetInterface("ICloneable",true);
							//клонируем только поддерживающие смояе клонирование объекты
							if(t!=null)
							{
								ICloneable copyable = (ICloneable)obj;
								// Element positions are matched by count. count advances for every
								// element, so elements that are not ICloneable keep their position
								// and are left as they are.
								tmp[count] = copyable.Clone();
							}
							count++;
						}
					} 
					else
					{
                        if (type2 != null)
						{
							//контейнер типа Dictionary
                            System.Collections.IDictionary tmp = (System.Collections.IDictionary)cFields[i].GetValue(clone);
							count = 0;
							foreach (System.Collections.DictionaryEntry obj in container)
							{
								t = obj.Value.GetType().GetInterface("ICloneable",true);
								if(t!=null)
								{
									ICloneable copyable = (ICloneable)obj.Value;
									// Dictionary entries are matched by key rather than position,
									// so the order of enumeration does not matter here.
									tmp[obj.Key] = copyable.Clone();
								}
								count++;
							}
						}
					}
				}
				i++;
			}
			((Task)clone).ID = cloneID;
			return clone;
		}
		
        /// <summary>
        /// Серилизует класс задач в строку
        /// </summary>
        /// <returns>Строка сериализованного класса задач</returns>
        public string Serialize() {
            // The lock is on the single static XmlSerializer instance, so concurrent Serialize and
            // DeSerialize calls on any Task run one at a time.
            lock (Serializer) {
                using (StringWriter textWriter = new StringWriter()) {
                    // XmlSerializer writes public read/write properties and public fields. The
                    // password properties are plain strings, so they appear in the XML as readable
                    // text. Only the whole string is encrypted afterwards, with Crypto.Encrypt
                    // keyed by this.ID.
                    Task.Serializer.Serialize(textWriter, this);
                    return Crypto.Encrypt(textWriter.ToString(), this.ID);
                }
            }
        }
        /// <summary>
        /// Десерилизует класс задач из строки
        /// </summary>
        /// <param name="xmlString">Строка сериализованного класса задач</param>
        /// <returns>Класс Задачи</returns>
        public static Task DeSerialize(string xmlString, long taskID) {
            lock (Task.Serializer) {
                // Decryption is keyed by taskID, which must be the ID the task had when Serialize
                // ran. Any other ID passes text to Decrypt that was not produced for it, and the
                // result cannot be expected to be valid XML.
                using (StringReader textReader = new StringReader(Crypto.Decrypt(new StringReader(xmlString).ReadToEnd(), taskID))) {
                    // XmlSerializer creates the object with the parameterless constructor, so
                    // GenerateTaskID reads the registry once per call here. The ID it produces is
                    // then overwritten by the serialized ID property.
                    return (Task)Task.Serializer.Deserialize(textReader);
                }
            }
        }
        
        /// <summary>
        /// This is created once per AppDomain. Building an XmlSerializer for a type generates a
        /// serialization assembly, so a shared instance avoids repeating that cost on every call.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer Serializer = new XmlSerializer(typeof(Task));
        /// <summary>
        /// Переводит string в SecureString
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static System.Security.SecureString GetSecureString(string value) {
            // A new SecureString is built for each call, one character at a time, including for an
            // empty string.
            System.Security.SecureString sStr = new System.Security.SecureString();
            foreach (char sym in value) {
				sStr.AppendChar(sym);
			}
			return sStr;
        }
        /// <summary>
        /// Переводит SecureString в string
        /// </summary>
        /// <param name="ss"></param>
        /// <returns></returns>
        private static string GetString(System.Security.SecureString ss) {
            System.IntPtr bstr = System.IntPtr.Zero;
			try {
				// SecureStringToGlobalAllocUnicode copies the secret into unmanaged memory, which
				// must be released with ZeroFreeGlobalAllocUnicode; the finally does this even
				// when PtrToStringUni throws.
				bstr = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(ss);
				return System.Runtime.InteropServices.Marshal.PtrToStringUni(bstr);
			} finally 
			{
				// The unmanaged copy is overwritten with zeros before it is freed. The managed
				// string returned above remains in memory until garbage collection.
				System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(bstr);
			}
        }
        /// <summary>
        /// Генератор номеров задач
        /// </summary>
        private static Random IDRandom = new Random();
        /// <summary>
        /// Закрывает открытые ключи реестра
        /// </summary>
        /// <param name="keys"></param>
        private static void CloseKeys(params RegistryKey[] keys) {
            foreach (RegistryKey key in keys) {
                if (key != null) {key.Close();}
            }
        }
        /// <summary>
        /// Генерирует уникальный номер задачи
        /// </summary>
        /// <returns>Уникальный номер задачи</returns>
        public static long GenerateTaskID() {
            long taskID = 0;
            bool correct = true;
            string[] task_keys = new string[0];
            // This registry read happens in every constructor call, including the ones made by
            // Clone and by XmlSerializer.
            RegistryKey tasks = Settings.masterKey.OpenSubKey("Tasks");
            if (tasks != null) {
                task_keys = tasks.GetSubKeyNames();
                tasks.Close();
            }

            while (correct) {
                correct = false;
                // Random.Next treats the upper bound as exclusive, so IDs fall in
                // 100000000..999999998. That is always nine decimal digits, which keeps the
                // registry subkey name and the scheduler task name a fixed length. One shared
                // generator is used, so tasks made within the same clock tick get different IDs.
                lock (IDRandom) {taskID = IDRandom.Next(100000000, 999999999);}
                // Uniqueness is checked only against the subkey names under masterKey\Tasks read
                // before the loop. An ID taken by another Task that has not been saved yet is not
                // detected.
                foreach (string name in task_keys) {
                    if (taskID.ToString() == name) {correct = true;}
                }
            }

            return taskID;
        }
        #endregion

						
		#region "Перечисления"
		/// <summary>
		/// Варианты сохранения результирующего архива
		/// </summary>
		public enum DestinationVariant
		{
			/// <summary>
			/// Load maps any unknown name to LANorLOCAL, so this member is the fallback variant.
			/// </summary>
			LANorLOCAL = 0,//локальный или сетевой путь, путь к файлу
			FTP = 1, //FTP
			REMOVABLE = 2//Съемные накопители
		}
		#endregion
	}
}
