/*
 * Gathers two things: fixed names used for single-instance checks and for marking exceptions, and
 * every user-visible text. The texts run from log and progress messages to wizard captions, filter
 * descriptions, about-box lines and task panel labels. Each text is an instance field with an
 * English default. The Constants constructor hands the new object to Translator.TranslateForm only
 * after the field initializers have run, so every instance starts in English and is then offered
 * for translation. Many texts are composite format strings whose numbered placeholders the caller
 * fills. Some also carry Windows Forms access-key or HTML markup that a translation has to keep
 * intact.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORREMEX.ExtraBackup.Common
{
    /// <summary>
    /// These names are const, so their values are compiled into any code that uses them and never
    /// pass through translation.
    /// </summary>
    public class ConstantsSystem
    {
        //single instance for the user interface
        public const string MUTEX_INTERFACE = "NORREMEX ExtraBackup Interface";
                
        //single instance for the service
        public const string MUTEX_SERVICE = "NORREMEX ExtraBackup";

        public const string DONT_LOG_EXCEPTION = "DONT_LOG_EXCEPTION";
    }

    /// <summary>
    /// Texts are instance fields rather than statics, so each Constants object carries its own copy
    /// and translating one never changes another.
    /// </summary>
    public class Constants
    {        
        private static bool write = false;

        #region Service Strings
        /// <summary>
        /// The English text after the equals sign is what the field holds until TranslateForm,
        /// called from the constructor, replaces it.
        /// </summary>
        [Translatable]
        public string User_Interface_Started = "User Interface started";
        [Translatable]
        public string Service_Shutdown = "Background Worker closed";
        [Translatable]
        public string Service_Started = "Background Worker started";             
        [Translatable]
        public string Task_Aborted = "Task aborted";
        [Translatable]
        public string Task_Started = "Task started";
        [Translatable]
        public string Task_Add_To_Queue = "Task added to queue";
        [Translatable]
        public string Task_Remove_From_Queue = "Task removed from queue";
        [Translatable]
        public string Task_Generating_Filelist = "Generating file list...";
        /// <summary>
        /// {0} takes the percentage and the % after it is plain text, so 42 gives Generating file
        /// list: 42%.
        /// </summary>
        [Translatable]
        public string Task_Generating_Filelist_Percent = "Generating file list: {0}%";
        /// <summary>
        /// {0} is the file count and {1} the folder count; with 120 and 8 the text ends Total 120
        /// file(s) and 8 folder(s).
        /// </summary>
        [Translatable]
        public string Task_Generating_Filelist_Started = "Processing file list... Total {0} file(s) and {1} folder(s).";
        [Translatable]
        public string Task_Generating_Filelist_Completed = "...File list completed. Total {0} file(s) to back up.";
        [Translatable]
        public string Task_Zipping = "Making ZIP file...";
        [Translatable]
        public string Task_Zipping_Progress = "Zipping {0}%";
        /// <summary>
        /// The KB unit is fixed in the text, so {0} has to be a value already expressed in
        /// kilobytes.
        /// </summary>
        [Translatable]
        public string Task_Zipping_Complete = "ZIP file completed ({0} KB)";
        /// <summary>
        /// {0} is the current part and {1} the total number of parts; 2 and 3 give Part 2 of 3. The
        /// same two-placeholder order holds for Task_Unzipping_Complete and the two Part texts of
        /// the download group.
        /// </summary>
        [Translatable]
        public string Task_Unzipping = "Unzipping files...Part {0} of {1}";
        [Translatable]
        public string Task_Unzipping_Progress = "Unzipping {0}%";
        [Translatable]
        public string Task_Unzipping_Complete = "Unzipping completed. Part {0} of {1}";       
        [Translatable]
        public string Task_Copy_Uploading = "Uploading...";        
        [Translatable]
        public string Task_Copy_Uploading_Progress = "Uploading {0}%";
        [Translatable]
        public string Task_Copy_Upload_Complete = "Upload finished";
        /// <summary>
        /// Same part numbering as the unzip texts: {0} the part being downloaded, {1} the total.
        /// </summary>
        [Translatable]
        public string Task_Copy_Downloading = "Downloading backup file...Part {0} of {1}";
        [Translatable]
        public string Task_Copy_Downloading_Progress = "Downloading {0}%";
        [Translatable]
        public string Task_Copy_Download_Complete = "Download finished. Part {0} of {1}";
        [Translatable]
        public string Task_Writing_Data_Database = "Writing Data to database";      
        [Translatable]
        public string Email_Sent = "Email notification was sent";
        /// <summary>
        /// {0} takes the reason the email could not be sent.
        /// </summary>
        [Translatable]
        public string Email_Sent_Error = "Email was not sent: {0}";

        [Translatable]
        public string Task_Completed_Backup = "Backup completed";
        [Translatable]
        public string Task_Completed_Restore = "Restore completed";
        [Translatable]
        public string Task_Completed_Restore_With_Errors = "Restore completed with errors";

        [Translatable]
        public string Warning_File_Exists = "File {0} allready exists.";
        /// <summary>
        /// The three error texts share one layout and differ only in the leading words; {0} takes
        /// the description and is followed by a fixed period.
        /// </summary>
        [Translatable]
        public string Error_Fatal = "Fatal Error. Description: {0}.";
        [Translatable]
        public string Error_Internal = "Internal Error. Description: {0}.";
        [Translatable]
        public string Error = "Error. Description: {0}.";
        /// <summary>
        /// {0} is the temp file and {1} the reason it could not be deleted, in that order.
        /// </summary>
        [Translatable]
        public string Error_Delete_TempFile = "Can't delete temp file {0}. Description: {1}.";
        /// <summary>
        /// {0} names the server and {1} the attempts still left; srv and 2 give Can't connect to
        /// server srv. Retries left: 2.
        /// </summary>
        [Translatable]
        public string Error_Connection_Retry = "Can't connect to server {0}. Retries left: {1}.";
        [Translatable]
        public string Error_Connection = "Connection error.";
        [Translatable]
        public string Error_WrongLoginPassword = "Wrong Login or Password.";
        /// <summary>
        /// {0} is the number of attempts left; the upload and download retry texts have the same
        /// layout.
        /// </summary>
        [Translatable]
        public string Error_Upload_Retry = "Can't upload backup file.  Retries left: {0}.";
        [Translatable]
        public string Error_Download_Retry = "Can't download backup file.  Retries left: {0}.";        
        [Translatable]
        public string Error_Upload  = "Can't upload temp file {0}.";
        [Translatable]
        public string Warning_Waiting_User_Responce = "Task suspended. Awaiting user response.";
        [Translatable]
        public string Error_Backup_Not_Found = "Can't find one of backup archives ({0}).";
        /// <summary>
        /// {0} is the archive and {1} the reason.
        /// </summary>
        [Translatable]
        public string Error_Extract_Date_From_Backup = "Can't extract data from backup archive ({0}). Description: {1}.";
        /// <summary>
        /// Three placeholders in this order: {0} the file, {1} the archive, {2} the reason. A
        /// translation may move them within the sentence but must keep all three indices, or the
        /// missing value is silently left out.
        /// </summary>
        [Translatable]
        public string Error_Extract_File_From_Backup = "Can't extract {0} file from backup archive ({1}). Description: {2}.";
        [Translatable]
        public string Error_File_Locked = "File locked by FTP Server";
        [Translatable]
        public string Connection_Try_Establish = "Trying to establish connection";
        [Translatable]
        public string Connection_Established = "Connection established";
        [Translatable]
        public string Task_Real_Nothing_To_Do = "There are no new or modified files. Nothing to do.";
        /// <summary>
        /// {0} counts new files and {1} new folders.
        /// </summary>
        [Translatable]
        public string Task_Real_Stats = "There are {0} new file(s) and new {1} folder(s) to back up.";

        /// <summary>
        /// The two restore wizard step captions carry their numbering in the text, so a third step
        /// would mean rewording both.
        /// </summary>
        [Translatable]
        public string Restore_WizardStep1Name = "Step 1 of 2: Select files to restore";
        [Translatable]
        public string Restore_WizardStep2Name = "Step 2 of 2: Select restore destination";       
        [Translatable]
        public string Restore_Btn_Next = "Next >";
        [Translatable]
        public string Restore_Btn_Restore = "Restore";
        [Translatable]
        public string Device_Ready = "Ready";
        [Translatable]
        public string Device_Not_Ready = "No media";
        [Translatable]
        public string Smart_Insert_USB = "Please connect your USB Drive!";
        [Translatable]
        public string Smart_Inserted_USB_Incorrect = "USB Drive connected. Validation failed!";
        [Translatable]
        public string Smart_Inserted_USB_Correct = "USB Drive connected. Validation successful!";
        [Translatable]
        public string Smart_USB_Task = "Smart Detect: USB Drive connected, Starting Task.";
        [Translatable]
        public string FileSystemWatcher_Changed = "Starting Task on source folder contents change.";
        [Translatable]
        public string Removable_Disk_Not_Found = "Removable disk not found.";
        [Translatable]
        public string Task_Checking_Backups_Identity = "Checking Backup Integrity";
        [Translatable]
        public string Task_BI_File_Not_Found = "Backup File {0} not found.";

        #endregion

        /// <summary>
        /// Translates the strings of this object into the current language.
        /// </summary>
        public Constants()
        {
            if (!write)
            {
                write = true;
            }
            Translator.TranslateForm(this);
        }

        #region OnlineRegistration strings
        /// <summary>
        /// Texts for the online activation form; each suffix after OnlineRegistrations_ ties a text
        /// to a control or to an ERROR_ case.
        /// </summary>
        [Translatable]
        public string OnlineRegistrations_frm = "Online Activation";
        [Translatable]
        public string OnlineRegistrations_lblTitle = "Use this form to activate program via the Internet";
        [Translatable]
        public string OnlineRegistrations_lblEmail = "Enter your email address, which you used when you order the program:";
        [Translatable]
        public string OnlineRegistrations_lblPassword = "Enter the password from email with the subject Contoso Software Account:";
        /// <summary>
        /// On a Windows Forms button or label, &amp; marks the next letter as the access key:
        /// &amp;Activate shows an underlined A and Alt+A presses it. A translation needs one &amp;
        /// before its chosen letter, and &amp;&amp; would show a literal ampersand.
        /// </summary>
        [Translatable]
        public string OnlineRegistrations_btnActivate = "&Activate";
        [Translatable]
        public string OnlineRegistrations_btnEnterKey = "&Offline Activation";
        [Translatable]
        public string OnlineRegistrations_btnCancel = "&Cancel";
        [Translatable]
        public string OnlineRegistrations_lblWait = "Please wait...";
        /// <summary>
        /// Every ERROR_ text in this group opens with the same ERROR: prefix, so a translation
        /// should keep that prefix consistent across the group.
        /// </summary>
        [Translatable]
        public string OnlineRegistrations_ERROR_EMAIL_UNSET = "ERROR: Email address not specified.";
        [Translatable]
        public string OnlineRegistrations_ERROR_PASSWORD_UNSET = "ERROR: Password not specified.";
        [Translatable]
        public string OnlineRegistrations_ERROR_PRODUCT_CODE_UNSET = "ERROR: Product code not specified.";        
        [Translatable]
        public string OnlineRegistrations_ERROR_EMAIL_NOT_FOUND = "ERROR: Email address not found. Please check your records and enter your email address to which activation code was sent.";
        [Translatable]
        public string OnlineRegistrations_ERROR_PASSWORD_INCORRECT = "ERROR: Incorrect password. If you forgot your password, please use password recovery form.";
        [Translatable]
        public string OnlineRegistrations_ERROR_USER_IS_NOT_CUSTOMER = "ERROR: Your account type is not an customer account.";
        [Translatable]
        public string OnlineRegistrations_ERROR_USER_NOT_ACTIVE = "ERROR: Inactive account.";
        [Translatable]
        public string OnlineRegistrations_ERROR_PRODUCT_CODE_INCORRECT = "ERROR: Incorrect product code.";
        [Translatable]
        public string OnlineRegistrations_ERROR_ORDER_NOT_FOUND = "ERROR: Order not found. Make sure you buy this product.";
        [Translatable]
        public string OnlineRegistrations_ERROR_ORDER_STATUS_INACTIVE = "ERROR: Your order is not active.";  
        [Translatable]
        public string OnlineRegistrations_ERROR_ACTIVATION_CODE_NOT_FOUND = "ERROR: Activation code not found. Please contact NORREMEX support.";
        [Translatable]
        public string OnlineRegistrations_ERROR_ACTIVATION_CODE_EMPTY = "ERROR: Activation code empty. Please contact NORREMEX support.";
        [Translatable]
        public string OnlineRegistrations_lnkRepair = "Recover password...";
        #endregion

        [Translatable]
        public string Constants_Copyright = "Copyright © 1996-{0} Contoso Software. All rights reserved.";

        [Translatable]
        public string Constants_This = "This program is part of Contoso Software";

        /// <summary>
        /// The escaped quotes surround {0}, the task name, so Daily gives Task "Daily" Properties.
        /// </summary>
        [Translatable]
        public string EditTask_Caption = "Task \"{0}\" Properties";

        [Translatable]
        public string EditTask_Error = "Error: Destination wrong or not specified!";
        [Translatable]
        public string EditTask_ErrorEncCaption = "Encryption";

        [Translatable]
        public string WEB_LearnMore = "Learn more about ExtraBackup's big family!";

        [Translatable]
        public string Sheduler_NoTriggers = "No triggers set";
        [Translatable]
        public string Sheduler_TriggersComent = "Run ExtraBackup Task";
        [Translatable]
        public string Settings_LNGDef = "English (Default)";
        [Translatable]
        public string Alert_SelectSound = "Select sound file";
        /// <summary>
        /// A file dialog filter. The part before | is the description shown to the user, and the
        /// part after it lists patterns separated by ;. A translation may change only the
        /// description. Removing the | or breaking the pattern list makes an invalid filter, which
        /// the dialog's Filter setter rejects with an exception.
        /// </summary>
        [Translatable]
        public string Alert_SoundFiles = "Sounf files|*.wav;*.mid;*.mp3";

        [Translatable]
        public string ucEmail_Test = "ExtraBackup Test Email!";
        [Translatable]
        public string ucEmail_Error = "Error sendind email:";
        [Translatable]
        public string ucEmail_TestSent = "Test email was sent";

        [Translatable]
        public string Restore_backUpFilesText = "Backup files to date: {0}";
        [Translatable]
        public string Restore_FileVersionsText = "Show/Hide file versions for: {0}; Versions count {1}";
        [Translatable]
        public string Restore_NoFileSelectedText = "Show/Hide file versions: file is not selected";

        [Translatable]
        public string frmSearch_FileNotFound = "File \"{0}\" not found!";
        [Translatable]
        public string frmSearch_FileNeed = "The file \"{0}\" needed for data restore does not exist in the destination path. Please specify the location of the file or run the auto-search.";

        [Translatable]
        public string addFilter_Include = "Include";
        [Translatable]
        public string addFilter_Exclude = "Exclude";
        [Translatable]
        public string addFilter_File = "File";
        [Translatable]
        public string addFilter_Folder = "Folder";
        [Translatable]
        public string addFilter_Date = "Date & Time";
        [Translatable]
        public string addFilter_Attributes = "Attributes";
        [Translatable]
        public string addFilter_Size = "Size";
        [Translatable]
        public string addFilter_FilesModified = "Modified";
        [Translatable]
        public string addFilter_FilesCreated = "Created";
        [Translatable]
        public string addFilter_FilesAccessed = "Accessed";
        [Translatable]
        public string addFilter_SizeMin = "less than (<)";
        [Translatable]
        public string addFilter_SizeEqual = "equal to (=)";
        [Translatable]
        public string addFilter_SizeGreater = "greater than (>)";
        [Translatable]
        public string addFilter_SizeB = "Bytes";
        [Translatable]
        public string addFilter_SizeKB = "KBytes";
        [Translatable]
        public string addFilter_SizeMB = "MBytes";
        /// <summary>
        /// {0} takes the wildcard itself and appears inside escaped quotes; addFilter_FileN and
        /// addFilter_NameContains quote their value the same way.
        /// </summary>
        [Translatable]
        public string addFilter_FilesWildcard = "files mathing the wildcard: \"{0}\".";
        [Translatable]
        public string addFilter_FileN = "file: \"{0}\".";
        [Translatable]
        public string addFilter_NameContains = "if folder name/path contains: \"{0}\".";
        [Translatable]
        public string addFilter_NameEmpty = "empty folders.";
        [Translatable]
        public string addFilter_ifModified = "if file modified";
        [Translatable]
        public string addFilter_ifCreated = "if file created";
        [Translatable]
        public string addFilter_ifAccessed = "if file last accessed";
        /// <summary>
        /// One text per time unit; {0} takes the count, so 3 with addFilter_inDays gives in the
        /// last 3 days.
        /// </summary>
        [Translatable]
        public string addFilter_inMonth = "in the last {0} month.";
        [Translatable]
        public string addFilter_inDays = "in the last {0} days.";
        [Translatable]
        public string addFilter_inHours = "in the last {0} hours.";
        [Translatable]
        public string addFilter_inMin = "in the last {0} minutes.";
        /// <summary>
        /// {0} is the start and {1} the end of the range.
        /// </summary>
        [Translatable]
        public string addFilter_Between = "between {0} and {1}.";
        [Translatable]
        public string addFilter_or = "or";
        [Translatable]
        public string addFilter_ReadOnly = "Read-only";
        [Translatable]
        public string addFilter_Archive = "Archive";
        [Translatable]
        public string addFilter_Hidden = "Hidden";
        [Translatable]
        public string addFilter_System = "System";
        [Translatable]
        public string addFilter_Compressed = "Compressed";
        [Translatable]
        public string addFilter_Encrypted = "Encrypted";
        /// <summary>
        /// {0} takes the attribute names; addFilter_attrNoSet covers the case where none are
        /// chosen, so {0} is never meant to be empty.
        /// </summary>
        [Translatable]
        public string addFilter_attrSet = "if file attribute(s) set: {0}.";
        [Translatable]
        public string addFilter_attrNoSet = "if no file attributes set.";
        /// <summary>
        /// The comparison sign is fixed in each of these three texts; {0} takes only the size.
        /// </summary>
        [Translatable]
        public string addFilter_FSizeMin = "if file size < {0}";
        [Translatable]
        public string addFilter_FSizeEq = "if file size = {0}";
        [Translatable]
        public string addFilter_FSizeMax = "if file size > {0}";

        /// <summary>
        /// The new-task wizard has five steps, and each caption states its own number and the
        /// total. Adding a step means rewording all five.
        /// </summary>
        [Translatable]
        public string Wizard_Step1of5 = "Step 1 of 5: General task settings";
        [Translatable]
        public string Wizard_StepBCN = "Click Next to continue...";
        [Translatable]
        public string Wizard_StepBCF = "Click Finish to add a new Task";
        [Translatable]
        public string Wizard_Step2of5 = "Step 2 of 5: What do you want to back up?";
        [Translatable]
        public string Wizard_Step3of5 = "Step 3 of 5: Where do you want your Backup to be saved?";
        [Translatable]
        public string Wizard_Step4of5 = "Step 4 of 5: Select how often the Task should be run";
        [Translatable]
        public string Wizard_Step5of5 = "Step 5 of 5: Encryption";
        /// <summary>
        /// Both wizard buttons carry an access key through &amp;, as described for the activation
        /// buttons.
        /// </summary>
        [Translatable]
        public string Wizard_btnNext = "&Next >";
        [Translatable]
        public string Wizard_btnFinish = "&Finish";

        [Translatable]
        public string TaskConfirmPass = "Confirmation password incorrect, please re-enter.";
        [Translatable]
        public string TaskConfirmPassCaption = "Re-enter password";
        [Translatable]
        public string TaskTypeName = "Type in the Task name!";
        [Translatable]
        public string TaskClickNext = "Click Next to continue...";
        /// <summary>
        /// {0} goes inside the square brackets in front of the word Filters.
        /// </summary>
        [Translatable]
        public string TaskFilters = "[{0}] Filters";
        [Translatable]
        public string TaskDestenation1 = "Backup to Local/LAN";
        [Translatable]
        public string TaskDestenation2 = "Backup to FTP location";
        [Translatable]
        public string TaskDestenation3 = "Backup to Removable disk";

        [Translatable]
        public string About_Html1 = "The following people were involved in the super-smooth automating of your backups.";
        [Translatable]
        public string About_Html2 = "Concept, management:";
        [Translatable]
        public string About_Html3 = "Graphic design:";
        [Translatable]
        public string About_Html4 = "Programming:";
        [Translatable]
        public string About_Html5 = "Proofreading:";
        [Translatable]
        public string About_Html6 = "Copyright";
        [Translatable]
        public string About_Html7 = "All rights reserved.";
        
        [Translatable]
        public string About_Html8 = "Version: {0}";
        [Translatable]
        public string About_Html9 = "Keep crucial backups in reserve.";
        [Translatable]
        public string About_Html10 = "Home page:";
        [Translatable]
        public string About_Html11 = "Support:";
        /// <summary>
        /// Holds an HTML line-break tag, so wherever this text is rendered as HTML it splits over
        /// two lines; a translation should keep the tag.
        /// </summary>
        [Translatable]
        public string About_Html12 = "This program is protected by copyright law and<br>international agreements.";
        
        [Translatable]
        public string About_Html14 = "Licensed to:";
        [Translatable]
        public string About_Html15 = "Copies licensed:";

        [Translatable]
        public string About_Html16 = "UNREGISTERED";
        [Translatable]
        public string About_Html17 = "Order Now";
        [Translatable]
        public string About_Html18 = "Enter Code...";

        [Translatable]
        public string frmMain_LogTaskCreate = "Created";
        [Translatable]
        public string frmMain_LogTaskDelete = "Deleted";
        [Translatable]
        public string frmMain_LogTaskChange = "Changed";

        [Translatable]
        public string frmMain_StatusBar_Status = "Status: {0}";
        [Translatable]
        public string frmMain_StatusBar_GeneratingFilelist = "Generating Filelist";
        [Translatable]
        public string frmMain_StatusBar_Unzipping = "Unzipping";
        [Translatable]
        public string frmMain_StatusBar_Zipping = "Zipping";
        [Translatable]
        public string frmMain_StatusBar_Copy = "Copy";
        /// <summary>
        /// {0} in RunTask is the number of running tasks; {0} in TotalTask, below, is the number of
        /// all tasks.
        /// </summary>
        [Translatable]
        public string frmMain_StatusBar_RunTask = "Runing tasks: {0}";
        [Translatable]
        public string frmMain_StatusBar_TotalTask = "Total tasks: {0}";

        /// <summary>
        /// The only text without the Translatable mark. It is just a colon and space in front of
        /// {0}, with no words to translate.
        /// </summary>
        public string frmMain_RegStatus_Ok = ": {0}";
        /// <summary>
        /// Same wording as Trial_Caption and Trial_CaptionTrEnd further down, but these are
        /// separate fields, so each pair is translated on its own.
        /// </summary>
        [Translatable]
        public string frmMain_RegStatus_Trial = "Trial period: {0} days left";
        [Translatable]
        public string frmMain_RegStatus_TrialEnd = "Trial time’s up. Please register your copy of ExtraBackup.";

        [Translatable]
        public string frmMain_Menu_Welcome = "Welcome";
        [Translatable]
        public string frmMain_Menu_AllTask = "All Tasks";

        [Translatable]
        public string frmMain_MessageClose = "Are you sure you want to quit the program?";
        [Translatable]
        public string frmMain_MessageCloseCaption = "Confirmation";
        [Translatable]
        public string frmMain_MessageDeleteTask = "Are you sure you want to delete this Task?";
        [Translatable]
        public string frmMain_MessageConfirm = "Confirmation";
        [Translatable]
        public string frmMain_MessageDeleteGroup = "Are you sure you want to delete this group?";
        [Translatable]
        public string frmMain_MessageTaskProc = "Another task is currently in progress. Do you want to stop it to run your task right now?";
        [Translatable]
        public string frmMain_MessageRestore = "Restore";

        [Translatable]
        public string frmMain_m1 = "Save as...";
        [Translatable]
        public string frmMain_m2 = "Select All";
        [Translatable]
        public string frmMain_m3 = "Copy";
        [Translatable]
        public string frmMain_m4 = "Clear All";

        [Translatable]
        public string frmNewVersion_Relesed = "released on";

        [Translatable]
        public string frmRenameGroup_Caption = "Rename \"{0}\" group";

        [Translatable]
        public string Sign_Paste = "Paste";
        [Translatable]
        public string Sign_RegOK = "Thank you for registering!";
        [Translatable]
        public string Sign_RegInv = "Invalid registration key!";
        [Translatable]
        public string Sign_Caption = "Registration";

        [Translatable]
        public string Trial_Caption = "Trial period: {0} days left";
        [Translatable]
        public string Trial_CaptionTrEnd = "Trial time’s up. Please register your copy of ExtraBackup.";
        /// <summary>
        /// {0} is the number of trial days left.
        /// </summary>
        [Translatable]
        public string Trial_DaysLeft = "This is an unregistered copy of the program. There are {0} days left of the trial period.";
        [Translatable]
        public string Trial_Expired = "The trial period for this software has expired.";
        /// <summary>
        /// {0} is placed inside the parentheses that follow the activated version.
        /// </summary>
        [Translatable]
        public string Trial_LikeProduct = "If you really like the product, you are invited to buy it and register with us. The activated version ({0}) does not have any limitations and can process as many files as possible or necessary. We will provide you with full support and assistance should you have any problems or questions.";
        
        /// <summary>
        /// Given integers, {0:d}, {1:d} and {2:d} print plain decimal numbers, and {3:s} prints a
        /// DateTime in the sortable year-month-dayThour:minute:second pattern. With 2, 1 and 345
        /// the text starts 2.1 (Build 345), released and ends with that timestamp. A translation
        /// must keep the format specifiers as well as the indices.
        /// </summary>
        [Translatable]
        public string Utils_VersionStr = "{0:d}.{1:d} (Build {2:d}), released {3:s}";
        /// <summary>
        /// Same layout without the build number, so here the date moves to {2:s}.
        /// </summary>
        [Translatable]
        public string Utils_VersionStrAbout = "{0:d}.{1:d}, released on {2:s}";        
        /// <summary>
        /// One text per unit; the caller chooses the unit, and {0} must already be scaled to it.
        /// </summary>
        [Translatable]
        public string Utils_Size_Gb = "{0} GB";
        [Translatable]
        public string Utils_Size_Mb = "{0} MB";
        [Translatable]
        public string Utils_Size_Kb = "{0} KB";
        [Translatable]
        public string Utils_Size_Byte = "{0} Byte";

        [Translatable]
        public string web_Task_FolderMonitor = "Folder Monitor";
        [Translatable]
        public string web_Task_SmartDetect = "Smart Detect";
        [Translatable]
        public string web_Task_NotSheduled = "Not scheduled";
        [Translatable]
        public string web_Task_LastRunNever = "Never";
        [Translatable]
        public string web_Task_BackupSize = "Backup size:";
        [Translatable]
        public string web_Task_SourceSize = "Source size:";
        [Translatable]
        public string web_Task_BackupProgress = "Backup in progress...";
        [Translatable]
        public string web_Task_RestoreProgress = "Restore in progress...";
        [Translatable]
        public string web_Task_IddleProgress = "Idle";
        [Translatable]
        public string web_Task_WaitProgress = "Wait...";
        /// <summary>
        /// {0} sits between the bracket-dash pairs, so drive E shows as Drive: [-E-].
        /// </summary>
        [Translatable]
        public string web_Task_DestRemDrive = "Drive: [-{0}-]";
        /// <summary>
        /// {0} is the volume label and, in the next text, the volume serial number.
        /// </summary>
        [Translatable]
        public string web_Task_DestRemLabel = "Label: {0}";
        [Translatable]
        public string web_Task_DestRemVolumeSN = "Volume SN: {0}";
        [Translatable]
        public string web_Task_Stop = "Stop";
        [Translatable]
        public string web_Task_Restore = "Restore";
        [Translatable]
        public string web_Task_Backup = "Backup";

        [Translatable]
        public string web_Task_LastRun = "Last run:";
        [Translatable]
        public string web_Task_NextRun = "Next run:";
        [Translatable]
        public string web_Task_Status = "Status:";
        [Translatable]
        public string web_Task_Source = "Source";
        [Translatable]
        public string web_Task_Schedule = "Schedule";
        [Translatable]
        public string web_Task_Destination = "Destination";

        [Translatable]
        public string web_Group_RenameDes = "* To rename this goup";
        [Translatable]
        public string web_Group_RenameLnc = "click here";
        [Translatable]
        public string web_Group_NewTask = "New Task";
        [Translatable]
        public string web_Group_CreateNewTask = "- Create a new ExtraBackup task for automatic behind-the-scenes copying of your important files to a secure location by your defined schedule.";
        [Translatable]
        public string web_Group_CurrentTaskDes = "Your current tasks are displayed in a tree on the left. Additionally, you can organize your tasks in groups like this one for ease of maintenance.";
        [Translatable]
        public string web_Group_Contains = "This group contains:";
        [Translatable]
        public string web_Group_Tasks = "task(s)";
        [Translatable]
        public string web_Group_Run = "Run all backup tasks in this group";
        [Translatable]
        public string web_Group_Stop = "Stop all tasks in this group";

        [Translatable]
        public string web_Welcome_Version = "Version: {0}";
        [Translatable]
        public string web_Welcome_Purchase = "Purchase a license";
        [Translatable]
        public string web_Welcome_ActivationCode = "Enter activation code...";
        [Translatable]
        public string web_Welcome_Welcome = "Welcome to ExtraBackup!";
        [Translatable]
        public string web_Welcome_Description = "Keep a backup copy of your important files in a secure location! ExtraBackup offers you an elegant way of securing files and folders by putting their copies to a safe location of your choice.";
        [Translatable]
        public string web_Welcome_btnSettings = "Program Settings...";
        [Translatable]
        public string web_Welcome_btnAbout = "About...";
        [Translatable]
        public string web_Welcome_AllRights = "All rights reserved.";
        /// <summary>
        /// The whole year range is fixed in this text, unlike Constants_Copyright, which takes the
        /// end year through {0}.
        /// </summary>
        [Translatable]
        public string web_Welcome_Copyright = "Copyright © 1996-2010";

        [Translatable]
        public string OW_gbOverwrite = "Overwrite:";
        [Translatable]
        public string OW_gbNewFile = "With file:";

        /// <summary>
        /// DestPanel1 describes the FTP destination and DestPanel2 the local one. This is the
        /// reverse of the order in TaskDestenation1 and TaskDestenation2, so the numbers in these
        /// two groups do not line up.
        /// </summary>
        [Translatable]
        public string DestPanel1 = "Back up your files to a network disk using FTP:";
        [Translatable]
        public string DestPanel2 = "Back up to a local folder or a Local Area Network folder";
        [Translatable]
        public string DestPanel3 = "Back up your files to Removable:";
        [Translatable]
        public string GeneralGroup = "Authentication (optional):";

        /// <summary>
        /// Column header texts. The number at the end of each name gives its place within its own
        /// group, and RestoreColumn2 and RestoreDesColumn1 hold the same words as separate fields.
        /// </summary>
        [Translatable]
        public string SourceColumn1 = "Name";
        [Translatable]
        public string SourceColumn2 = "Size";
        [Translatable]
        public string FiltersColumn1 = "Filters List";

        [Translatable]
        public string RestoreColumn1 = "Files";
        [Translatable]
        public string RestoreColumn2 = "Last Write Time";

        [Translatable]
        public string RestoreDesColumn1 = "Last Write Time";
        [Translatable]
        public string RestoreDesColumn2 = "File Size";
        [Translatable]
        public string RestoreDesColumn3 = "Backup Date";
        /// <summary>
        /// Like every other text, this is read from a Constants instance, so it already reflects
        /// whatever translation the constructor applied.
        /// </summary>
        [Translatable]
        public string Task_Name = "Untitled";
    }
}
