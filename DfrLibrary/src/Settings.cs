/*
 * Holds the program's options in one object and stores them through RegisterHelper under the
 * "Settings" section. The constructor records itself in the static settings property, prepares the
 * shared icons, creates the two lists that Load adds to, and then calls Load, which reads each
 * value with a built-in default. Load returns isFirstLoad, which stays false, so Save runs after
 * every construction and writes the loaded values back, including IsInit. Static fields hold the
 * links, the registry path and the usage counters, and two static events tell listeners that the
 * licence status or a setting has changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DfrLibrary;
using System.Drawing;
using System.Windows.Forms;


/// <summary>
/// Options come from one instance reached through Settings.settings, which the constructor sets.
/// Utils.SyzeToStr reads sizeCurency through it, so a Settings object must be built before sizes
/// are formatted.
/// </summary>
public class Settings
{
    public const string ProgrammName = "Duplicate File Remover";
    public const string HelpFile = "DuplicateFileRemover.chm";

    public const string ProgrammPrice = "$29.99";

    /// <summary>
    /// 1 * 1024 * 1024 = 1 048 576 bytes.
    /// </summary>
    public const long LimitSize = 1 * 1024 * 1024;
    
    public const string XmlFoler = "Data";
    public const string PluginFolder = "Plugins";
    public const string LanguageFolder = "Languages";

    public const int defaultItemHeight = 26;

    #region is Japan
    /// <summary>
    /// Setting this to true replaces the link fields, RegistryPath and ReportMetaData with their
    /// alternative values. Setting it to false changes only the flag. The constructor and Load read
    /// the flag to pick the default Language, so it has to be set before a Settings object is
    /// created.
    /// </summary>
    public static bool IsJapanVersion
    {
        get
        {
            return isjapan;
        }

        set
        {
            isjapan = value;

            if (isjapan)
            {
                HomePage = @"www.jp-distributor.example";
                ProgrammSupportPage = @"www.jp-distributor.example/product/7221/faq.html";
                ProgrammOrderPage = @"www.jp-distributor.example/scb/shop/shop.cgi?id=7&kid=0";
                ProgrammFeedBack = @"www.jp-distributor.example/support_contact.html";
                RegistryPath = @"Software\Distributor Name\Duplicate File Remover\3.0\";
                ReportMetaData = "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=ansi\"/>";
            }
            
        }
    }


    public static bool isjapan = false;

    #endregion

    #region CONSTANTS

        public enum RegisterStatus : int
        {
            registered = 0,     // зарегистрирована
            unregistered = 1,   // не зарегистрирован
        }

        /// <summary>
        /// Format string with three placeholders, {0} to {2}, which the caller fills to build the
        /// report's file name.
        /// </summary>
        public const string ReportFileName = "DuplicateFileRemover_Report_{0}.{1}.{2}.html";

#endregion
   
    #region current state
    
        /// <summary>
        /// The values are separate bits (1, 2, 4, 8), so criteria can be combined, for example Name
        /// | Size = 5.
        /// </summary>
        public enum FindCriteria : int 
        { 
            Name = 0x01, 
            Source = 0x02, 
            Size = 0x04, 
            Tags = 0x08,
        }
        
        public enum SortType : int
        {
            name = 0,
            description = 1,
            path = 2,
            size = 3,
            modified = 4,
            status = 5,
            check = 6,
        }

    /// <summary>
    /// Singleton access to settings.
    /// </summary>
    public static Settings settings { get; set; }


    #endregion

    #region language settings

        public const string defFRONTLINE = "Japanese";
        public const string defENGLISH = "English (Default)";

    #endregion

    /// <summary>
    /// Init basic settings.
    /// </summary>
    public Settings()
	{
        // The singleton is assigned first, before any loading, so the last constructed instance is
        // the one the rest of the program sees.
        settings = this;

        // MakeTransparent turns black pixels in these bitmaps transparent. The group and checkbox
        // images further down are kept as they are.
        folderIco = DfrLibrary.Resource.folder_closed;
        folderIco.MakeTransparent(System.Drawing.Color.Black);

        folderGray = DfrLibrary.Resource.folder_gray;
        folderGray.MakeTransparent(System.Drawing.Color.Black);

        deniedIco = DfrLibrary.Resource.folder_denied;
        deniedIco.MakeTransparent(System.Drawing.Color.Black);

        defFile = DfrLibrary.Resource.file;
        defFile.MakeTransparent(System.Drawing.Color.Black);

        groupIcoYellow = DfrLibrary.Resource.cubes_yellow;
        groupIcoGreen = DfrLibrary.Resource.cubes_green;
        // groupIcoRed is given the cubes_blue image.
        groupIcoRed = DfrLibrary.Resource.cubes_blue;

        checkboxChecked = DfrLibrary.Resource.check;
        checkboxUnChecked = DfrLibrary.Resource.uncheck;
        checkboxUnknown = DfrLibrary.Resource.cu;
        deletedFile = DfrLibrary.Resource.deletet;


        // Load adds items to these two lists without creating them, so they must exist before Load
        // is called.
        if (ExcludedFolders == null)
            ExcludedFolders = new List<string>();

        if (WhichCopyItems == null)
            WhichCopyItems = new List<WhichCopyItem>();

        SortTypeFile = SortType.name;

        // This default Language is replaced when Load reads the stored value. Load uses the same
        // default, so the result is the same when nothing is stored.
        if (Settings.IsJapanVersion)
            Language = Settings.defFRONTLINE;
        else
            Language = Settings.defENGLISH;

        // Start time in DateTime ticks (100-nanosecond units).
        MyWorkTime = DateTime.Now.Ticks;

        // Load returns false here, so Save writes back every value just read and also sets IsInit
        // to true in the store.
        if (!Load())
        {
            this.Save();
        }

	}

    /// <summary>
    /// Static counters shared by all instances. Save does not store them.
    /// </summary>
    public static long MyWorkTime { get; set; }
    public static long MyClickCount { get; set; }
    public static long MyErrorCount { get; set; }

    public static long MyFilesCount { get; set; }
    public static long MyFilteredFilesCount { get; set; }

    #region default icons

    public System.Drawing.Bitmap folderIco { get; set; }
    public System.Drawing.Bitmap folderGray { get; set; }
    
    public System.Drawing.Bitmap deniedIco { get; set; }
    public System.Drawing.Bitmap defFile { get; set; }

    public System.Drawing.Bitmap groupIcoYellow { get; set; }
    public System.Drawing.Bitmap groupIcoGreen { get; set; }
    public System.Drawing.Bitmap groupIcoRed { get; set; }


    public System.Drawing.Bitmap checkboxChecked { get; set; }
    public System.Drawing.Bitmap checkboxUnChecked { get; set; }
    public System.Drawing.Bitmap checkboxUnknown { get; set; }

    public System.Drawing.Bitmap deletedFile { get; set; }

    #endregion

    public SortType SortTypeFile { get; set; }

    public bool IsAutoUncheckFiles 
    { 
        get;
        set; 
    }
    public bool IsConfirmAction
    {
        get;
        set;
    }
    public bool IsShowCheckHelper 
    { 
        get; 
        set; 
    }

    public List<string> FoldersForScan
    {
        get;
        set;
    }

    public List<string>ExtensionsForSearch
    {
        get;
        set;
    }

    public Dictionary<string, List<IPlugin>> RegisteredPlugins
    {
        get;
        set;
    }

    public enum DateModifyCreate : int 
    { 
        createmore, 
        createolder,
        modifymore,
        modifyolder,
    }

    public DateModifyCreate DateModifyOrCreate { get; set; }
    public string FullPathNotContains { get; set; }
    public string FullPathContains { get; set; }

    public bool IsShortFileName { get; set; }
    public bool IsShortFilePath { get; set; }

    /// <summary>
    /// One entry in WhichCopyItems. Save writes it as "flag:name", where the flag is 1 or 0.
    /// </summary>
    public class WhichCopyItem
    {
        public WhichCopyItem(string name, bool isenabe)
        {
            IsEnable = isenabe;
            Name = name;
        }
        public bool IsEnable { get; set; }
        public string Name { get; set; }
    }

    public List<WhichCopyItem> WhichCopyItems { get; set; }

    public bool IsAutoRenameFiles { get; set; }
    public bool IsPhisicalDeleteFile { get; set; }
    public bool IsDeleteEmptyFolder { get; set; }
    public bool IsConfirmSearchBreak { get; set; }
    public bool UseAutoDefainOriginal { get; set; }
    /// <summary>
    /// Использовать только плагины описания равных файлов, но не производить 
    /// Побайтовое сравнение
    /// </summary>
    public bool UsePluginForDescriptionAlways { get; set; }
    /// <summary>
    /// Всегда производить побайтовое сравнение извильтрованных после плагинов файлов
    /// </summary>
    public bool UseBytePerBiteCompare { get; set; }

    private RegisterStatus _registeredStatus = RegisterStatus.unregistered;  // по умолчанию незарегистрирован

    /// <summary>
    /// The setter raises the static SetRegStatus event with a null sender and null arguments, and
    /// does so even when the value has not changed.
    /// </summary>
    public RegisterStatus registeredStatus
    {
        get
        {
            return _registeredStatus;
        }

        set
        {
            _registeredStatus = value;

            if (SetRegStatus != null)
                SetRegStatus(null, null);
        }
    }

    public static string LicesedTo = "Unregistered";
    public static string LicenseCopy = "0";
    public static string ProductCode = "DUPR";
    /// <summary>
    /// веб-сайт программы
    /// </summary>
    public static string HomePage = @"www.product-home.example";
    /// <summary>
    /// страница поддержки программы
    /// </summary>
    public static string ProgrammSupportPage = @"www.vendor-support.example/support/";
    /// <summary>
    /// страница заказа регистрации программы
    /// </summary>
    public static string ProgrammOrderPage = @"www.product-home.example/order";
    /// <summary>
    /// страница обратной связи (FeedBack)
    /// </summary>
    public static string ProgrammFeedBack = @"www.product-home.example/testimonials";
    /// <summary>
    /// путь к ветке регистрации программы
    /// </summary>
    public static string RegistryPath = @"Software\Vendor Name\Duplicate File Remover\3.0\";

    public static string ReportMetaData = "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=ansi\"/>";

    public static event EventHandler SetRegStatus;

    public bool IsInit { get; set; }
    public bool IsConfirmReInitOriginals { get; set; } // может остановить переинициализацию Кого чем в случае изменения 

    public string Language { get; set; }

    public bool IsShowSplash { get; set; }

    public enum SizeCurency : int 
    { 
        bytes, 
        kb, 
        mb, 
        gb, 
        auto,
    }
    
    public SizeCurency sizeCurency { get; set; }
    /// <summary>
    /// время обновления экрана, измеряется числом итераций
    /// </summary>
    public int RefreshScreenTime { get; set; }

    bool _IsConfirmShutdown;
    /// <summary>
    /// Подтверждать выход из программы
    /// </summary>
    public bool IsConfirmShutdown 
    {
        get
        {
            return _IsConfirmShutdown;
        }

        // The setter raises SettingsChanged, and Load calls it, so listeners are notified each
        // time settings are loaded.
        set
        {
            _IsConfirmShutdown = value;

            SettingsChangedEnable();
        }
    }

    public static event EventHandler SettingsChanged;

    /// <summary>
    /// Raises the static SettingsChanged event with a null sender. Nothing happens when there are
    /// no subscribers.
    /// </summary>
    public static void SettingsChangedEnable()
    {
        if (SettingsChanged != null)
            SettingsChanged(null, new EventArgs());
    }



    /// <summary>
    /// Stored through RegisterHelper and read back with Enum.Parse of its text. Without a Flags
    /// attribute, a combination such as Name | Size becomes "5" when converted to text, and
    /// Enum.Parse("5") returns that same value.
    /// </summary>
    public FindCriteria FindCriterias { get; set; }

    public bool isDateTimeCreated { get; set; }
    public DateTime DateCreatedStart { get; set; }
    public DateTime DateCreatedEnd { get; set; }

    public bool isDateTimeModified { get; set; }
    public DateTime DateModifiedStart { get; set; }
    public DateTime DateModifiedEnd { get; set; }

    public bool isDateTimeAccessed { get; set; }
    public DateTime DateAccessedStart { get; set; }
    public DateTime DateAccessedEnd { get; set; }

    public bool isSizeFilter { get; set; }
    public enum SizeComparerEnum { less, equally, larger }
    public SizeComparerEnum SizeComparer { get; set; }
    public long SizeFilterValue { get; set; }
    public enum SizeTypeEnum : int { bytes = 0, kb, mb, gb }
    public SizeTypeEnum SizeType { get; set; }

    public bool isHiddenFolders { get; set; }
    public bool isSystemFolders { get; set; }
    public bool isHiddenFiles { get; set; }
    public bool isSystemFiles { get; set; }

    /// <summary>
    /// Which folders will be take off from scanning.
    /// </summary>
    public List<string> ExcludedFolders { get; set; }
    /// <summary>
    /// Enble or Disable the Excluded Folders rule.
    /// </summary>
    public bool isUseExcludedFolders { get; set; }

    /// <summary>
    /// Writes every persisted option under "Settings". Lists are flattened into ';'-separated
    /// strings that Load splits again. RefreshScreenTime, UsePluginForDescriptionAlways,
    /// UseBytePerBiteCompare and IsAutoRenameFiles are written too, but Load sets them to fixed
    /// values instead of reading them.
    /// </summary>
    public void Save()
    {
        RegisterHelper.Save("Settings", "IsConfirmShutdown", IsConfirmShutdown);
        RegisterHelper.Save("Settings", "IsShowSplash", IsShowSplash);
        RegisterHelper.Save("Settings", "RefreshScreenTime", RefreshScreenTime);
        RegisterHelper.Save("Settings", "sizeCurency", sizeCurency);
        RegisterHelper.Save("Settings", "IsConfirmSearchBreak", IsConfirmSearchBreak);
        RegisterHelper.Save("Settings", "UsePluginForDescriptionAlways", UsePluginForDescriptionAlways);
        RegisterHelper.Save("Settings", "UseBytePerBiteCompare", UseBytePerBiteCompare);
        RegisterHelper.Save("Settings", "IsAutoRenameFiles", IsAutoRenameFiles);
        RegisterHelper.Save("Settings", "IsPhisicalDeleteFile", IsPhisicalDeleteFile);
        RegisterHelper.Save("Settings", "IsDeleteEmptyFolder", IsDeleteEmptyFolder);

        RegisterHelper.Save("Settings", "IsShowCheckHelper", IsShowCheckHelper);
        RegisterHelper.Save("Settings", "IsConfirmAction", IsConfirmAction);

        RegisterHelper.Save("Settings", "FindCriterias", FindCriterias);
        RegisterHelper.Save("Settings", "isDateTimeCreated", isDateTimeCreated);
        RegisterHelper.Save("Settings", "DateCreatedStart", DateCreatedStart);
        RegisterHelper.Save("Settings", "DateCreatedEnd", DateCreatedEnd);

        RegisterHelper.Save("Settings", "isDateTimeModified", isDateTimeModified);
        RegisterHelper.Save("Settings", "DateModifiedStart", DateModifiedStart);
        RegisterHelper.Save("Settings", "DateModifiedEnd", DateModifiedEnd);

        RegisterHelper.Save("Settings", "isDateTimeAccessed", isDateTimeAccessed);
        RegisterHelper.Save("Settings", "DateAccessedStart", DateAccessedStart);
        RegisterHelper.Save("Settings", "DateAccessedEnd", DateAccessedEnd);

        RegisterHelper.Save("Settings", "isSizeFilter", isSizeFilter);
        RegisterHelper.Save("Settings", "SizeComparer", SizeComparer);
        RegisterHelper.Save("Settings", "SizeFilterValue", SizeFilterValue);
        RegisterHelper.Save("Settings", "SizeType", SizeType);

        RegisterHelper.Save("Settings", "isHiddenFolders", isHiddenFolders);
        RegisterHelper.Save("Settings", "isSystemFolders", isSystemFolders);
        RegisterHelper.Save("Settings", "isHiddenFiles", isHiddenFiles);
        RegisterHelper.Save("Settings", "isSystemFiles", isSystemFiles);

        RegisterHelper.Save("Settings", "IsAutoUncheckFiles", IsAutoUncheckFiles);
        RegisterHelper.Save("Settings", "Language", Language);

        // Joins the excluded folders with ';', with no separator before the first one. For
        // example, "C:\A" and "D:\B" become "C:\A;D:\B", and an empty list gives an empty string.
        string isEx = string.Empty;
        foreach (string item in ExcludedFolders)
        {
            if (isEx.Length > 0)
                isEx += @";";

            isEx += item;
        }

        RegisterHelper.Save("Settings", "ExcludedFolders", isEx);
        RegisterHelper.Save("Settings", "isUseExcludedFolders", isUseExcludedFolders);

        RegisterHelper.Save("Settings", "UseAutoDefainOriginal", UseAutoDefainOriginal);
        RegisterHelper.Save("Settings", "IsConfirmReInitOriginals", IsConfirmReInitOriginals);

        string whichCop = string.Empty;
        foreach (WhichCopyItem item in WhichCopyItems)
        {
            if (whichCop.Length > 0)
                whichCop += @";";

            // Each item becomes "1:name" or "0:name", which is the layout the parser in Load
            // expects.
            whichCop += string.Format("{0}:{1}", item.IsEnable ? 1 : 0, item.Name);
        }

        RegisterHelper.Save("Settings", "WhichCopyItems", whichCop);

        RegisterHelper.Save("Settings", "IsShortFilePath", IsShortFilePath);
        RegisterHelper.Save("Settings", "IsShortFileName", IsShortFileName);
        RegisterHelper.Save("Settings", "FullPathContains", FullPathContains);
        RegisterHelper.Save("Settings", "FullPathNotContains", FullPathNotContains);
        RegisterHelper.Save("Settings", "DateModifyOrCreate", DateModifyOrCreate);

        // Always written as true, so Load reports IsInit as true once any Save has run.
        RegisterHelper.Save("Settings", "IsInit", true);
    }

    /// <summary>
    /// Reads each option from the "Settings" section and falls back to the given default when it is
    /// not stored. The result is isFirstLoad, which nothing in the method changes, so it is always
    /// false.
    /// </summary>
    public bool Load()
    {
        bool isFirstLoad = false;
        
        IsConfirmShutdown = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsConfirmShutdown", true));
        IsShowSplash = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsShowSplash", true));
        // These four options are fixed here and ignore what Save stored.
        RefreshScreenTime = 100;
        // Converts the loaded value to text and parses it back, so it works whether the stored
        // value is an enum member name or its number. When nothing is stored, the default is auto.
        sizeCurency = (SizeCurency) Enum.Parse(typeof(SizeCurency), RegisterHelper.Load("Settings", "sizeCurency", SizeCurency.auto).ToString());
        IsConfirmSearchBreak = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsConfirmSearchBreak", true));
        UsePluginForDescriptionAlways = true;
        UseBytePerBiteCompare = true;
        IsAutoRenameFiles = false;
        IsPhisicalDeleteFile = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsPhisicalDeleteFile", false));
        IsDeleteEmptyFolder = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsDeleteEmptyFolder", true));

        IsShowCheckHelper = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsShowCheckHelper", true));
        IsConfirmAction = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsConfirmAction", true));

        FindCriterias = (FindCriteria)Enum.Parse(typeof(FindCriteria), RegisterHelper.Load("Settings", "FindCriterias", FindCriteria.Source).ToString());
        isDateTimeCreated = Convert.ToBoolean(RegisterHelper.Load("Settings", "isDateTimeCreated", false));
        // When a date is missing, its default is the current time, so start and end of each range
        // are equal on a first run.
        DateCreatedStart = Convert.ToDateTime(RegisterHelper.Load("Settings", "DateCreatedStart", DateTime.Now));
        DateCreatedEnd = Convert.ToDateTime(RegisterHelper.Load("Settings", "DateCreatedEnd", DateTime.Now));
        isDateTimeModified = Convert.ToBoolean(RegisterHelper.Load("Settings", "isDateTimeModified", false));
        DateModifiedStart = Convert.ToDateTime(RegisterHelper.Load("Settings", "DateModifiedStart", DateTime.Now));
        DateModifiedEnd = Convert.ToDateTime(RegisterHelper.Load("Settings", "DateModifiedEnd", DateTime.Now));
        isDateTimeAccessed = Convert.ToBoolean(RegisterHelper.Load("Settings", "isDateTimeAccessed", false));
        DateAccessedStart = Convert.ToDateTime(RegisterHelper.Load("Settings", "DateAccessedStart", DateTime.Now));
        DateAccessedEnd = Convert.ToDateTime(RegisterHelper.Load("Settings", "DateAccessedEnd", DateTime.Now));
        isSizeFilter = Convert.ToBoolean(RegisterHelper.Load("Settings", "isSizeFilter", false));
        SizeComparer = (SizeComparerEnum) Enum.Parse(typeof(SizeComparerEnum), RegisterHelper.Load("Settings", "SizeComparer", SizeComparerEnum.larger).ToString());
        SizeFilterValue = Convert.ToInt64(RegisterHelper.Load("Settings", "SizeFilterValue", 0));
        SizeType = (SizeTypeEnum) Enum.Parse(typeof(SizeTypeEnum), RegisterHelper.Load("Settings", "SizeType", SizeTypeEnum.bytes).ToString());
        isHiddenFolders = Convert.ToBoolean(RegisterHelper.Load("Settings", "isHiddenFolders", true));
        isSystemFolders = Convert.ToBoolean(RegisterHelper.Load("Settings", "isSystemFolders", true));
        isHiddenFiles = Convert.ToBoolean(RegisterHelper.Load("Settings", "isHiddenFiles", true));
        isSystemFiles = Convert.ToBoolean(RegisterHelper.Load("Settings", "isSystemFiles", true));
        IsAutoUncheckFiles = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsAutoUncheckFiles", true));

        // The default language depends on IsJapanVersion, but a stored Language value overrides
        // it.
        if (Settings.IsJapanVersion)
            Language = Convert.ToString(RegisterHelper.Load("Settings", "Language", Settings.defFRONTLINE));
        else
            Language = Convert.ToString(RegisterHelper.Load("Settings", "Language", Settings.defENGLISH));

        // The default for ExcludedFolders is the ';'-joined list from
        // ExcludedFoldersClass.GetSystem(). It is used only when no value is stored.
        string excludedfolders = string.Empty;
        foreach (string item in new ExcludedFoldersClass().GetSystem())
        {
            if (excludedfolders.Length > 0)
                excludedfolders += @";";

            excludedfolders += item;
        }

        // Splitting an empty stored string yields one empty item, which the length check then
        // skips, so an empty setting adds no folders.
        string[] isEx = RegisterHelper.Load("Settings", "ExcludedFolders", excludedfolders).ToString().Split(';');
        foreach (string item in isEx)
        {
            if (item.Length > 0)
                ExcludedFolders.Add(item);
        }

        isUseExcludedFolders = Convert.ToBoolean(RegisterHelper.Load("Settings", "isUseExcludedFolders", true));

        UseAutoDefainOriginal = Convert.ToBoolean(RegisterHelper.Load("Settings", "UseAutoDefainOriginal", true));
        IsConfirmReInitOriginals = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsConfirmReInitOriginals", true));

        // When nothing is stored, the default lists five items, all of them enabled.
        string whichCopyItems = 
            RegisterHelper.Load("Settings", "WhichCopyItems", 
            @"1:name;1:filename;1:filepath;1:notcontains;1:original").ToString();
        
        string[] whichCopy = whichCopyItems.Split(';');
        foreach (string item in whichCopy)
        {
            // Only items at least three characters long with ':' as the second character are kept.
            // Shorter or other entries are dropped without any message.
            if (item.Length > 2 && item[1] == ':')
            {
                // For "0:filepath" this gives Name "filepath" and IsEnable false. Any first
                // character other than '1' counts as disabled.
                WhichCopyItem it = new WhichCopyItem(item.Remove(0, 2), item[0] == '1');
                WhichCopyItems.Add(it);
            }
        }

        IsShortFilePath = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsShortFilePath", true));
        IsShortFileName = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsShortFileName", false));
        FullPathContains = Convert.ToString(RegisterHelper.Load("Settings", "FullPathContains", "Image;Photo;Document;Video;Music"));
        FullPathNotContains = Convert.ToString(RegisterHelper.Load("Settings", "FullPathNotContains", "%@#$^{}"));
        DateModifyOrCreate = (DateModifyCreate) Enum.Parse(typeof(DateModifyCreate), RegisterHelper.Load("Settings", "DateModifyOrCreate", DateModifyCreate.modifymore).ToString());

        // IsInit is false until some Save has stored true.
        IsInit = Convert.ToBoolean(RegisterHelper.Load("Settings", "IsInit", false));

        return isFirstLoad;
    }
}
