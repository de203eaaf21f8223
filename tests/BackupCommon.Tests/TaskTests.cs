/*
 * Tests Task persistence and copying against the real current-user registry and file system. A
 * saved task loads back field by field, and the run date and sizes read back. Delete removes the
 * registry key and a matching scheduled job file, Crypto round-trips with a numeric key, and
 * Serialize, DeSerialize and Clone keep the data. Each test removes what it creates, and the
 * assembly attribute makes the tests run one at a time.
 */
using System;
using System.IO;
using Microsoft.Win32;
using NORREMEX.ExtraBackup.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TaskTests
{
    /// <summary>
    /// A task with the strings that Save writes (SetValue refuses null).
    /// </summary>
    internal static Task NewTask(string source = "")
    {
        Task task = new Task();
        task.Name = "Test task";
        task.User_login_LOCAL = "user";
        task.TaskSourceList = source;
        task.DR_VolumeLetter = "E:";
        task.DR_VolumeLabel = "USB";
        task.DR_VolumeSN = "1234";
        task.Task_destinationLocalPath = "/backup";
        return task;
    }

    /// <summary>
    /// Fields the lambda does not set keep the Filter defaults, which the round trip compares as
    /// well.
    /// </summary>
    static Filter MakeFilter(Filter.filter_Type type, Action<Filter> set)
    {
        Filter filter = new Filter();
        filter.filter_type = type;
        set(filter);
        return filter;
    }

    [Theory]
    [InlineData(Task.DestinationVariant.LANorLOCAL)]
    [InlineData(Task.DestinationVariant.FTP)]
    [InlineData(Task.DestinationVariant.REMOVABLE)]
    public void SavedTaskLoadsBackWhole(Task.DestinationVariant variant)
    {
        // Two sources in one string; the semicolon list must come back exactly as written.
        Task task = NewTask("/src/a;/src/b");
        task.Group = "Group";
        task.Enabled = false;
        task.User_password_LOCAL = "user pass";
        task.TaskCompressPassword = "zip pass";
        task.CheckBackup = false;
        task.CheckFileSystemWatcher = true;
        task.TimeWorkFileSystemWatcher = 42;
        task.Task_destination = variant;
        task.DR_DestinationFolder = "Backups";
        task.Task_destinationFTPAddr = "ftp.local";
        task.Task_destinationFTPPath = "/up";
        task.Task_destinationFTPPort = 2121;
        task.Task_destinationFTPLogin = "ftpuser";
        task.Task_destinationFTPPass = "ftp pass";
        task.Task_destinationFTPPassive = true;
        task.Task_destinationFTPAdvProxiUse = true;
        task.Task_destinationFTPAdvProxiPass = "proxy pass";
        task.Task_destinationFTPAdvProxiTimeout = 7;
        // Five filters, one per type, with mixed enabled and include flags, so the comparison
        // further down can find each one by its type.
        task.Filters.Add(MakeFilter(Filter.filter_Type.file, f => { f.file_masked_text = "*.doc"; f.file_nameMathing = false; }));
        task.Filters.Add(MakeFilter(Filter.filter_Type.folder, f => { f.filter_include = false; f.folder_text = "tmp"; }));
        task.Filters.Add(MakeFilter(Filter.filter_Type.dateTime, f =>
        {
            f.filter_enabled = false;
            f.datetime_type = Filter.datetime_Type.date_beetwin;
            f.datetime_variant = Filter.datetime_Variant.Last_Accessed;
            f.datetime_count_unit = 3;
            f.datetime_dateStart = new DateTime(2020, 1, 2, 3, 4, 5);
            f.datetime_dateEnd = new DateTime(2021, 1, 2);
            f.datetime_timeStart = new DateTime(2020, 1, 1, 8, 0, 0);
            f.datetime_timeEned = new DateTime(2020, 1, 1, 9, 0, 0);
        }));
        task.Filters.Add(MakeFilter(Filter.filter_Type.attributes, f => { f.attributes_Hidden = true; f.attributes_System = true; }));
        task.Filters.Add(MakeFilter(Filter.filter_Type.size, f =>
        {
            f.size_size = 5;
            f.size_type = Filter.size_Type.KBytes;
            f.size_variant = Filter.size_Variant.Medium;
        }));
        task.Save();

        // Reads the raw Main subkey to show that the user password is not stored in its plain
        // form.
        RegistryKey main = Registry.CurrentUser.OpenSubKey(Settings.myRegKey + "\\Tasks\\" + task.ID + "\\Main");
        Assert.NotEqual("user pass", main.GetValue("UserPass"));

        Task loaded = new Task();
        Assert.True(loaded.Load(task.ID));
        Assert.Equal(task.ID, loaded.ID);
        Assert.Equal("Test task", loaded.Name);
        Assert.Equal("Group", loaded.Group);
        Assert.False(loaded.Enabled);
        Assert.Equal("user", loaded.User_login_LOCAL);
        Assert.Equal("user pass", loaded.User_password_LOCAL);
        Assert.Equal("/src/a;/src/b", loaded.TaskSourceList);
        Assert.Equal("zip pass", loaded.TaskCompressPassword);
        Assert.False(loaded.CheckBackup);
        Assert.True(loaded.CheckFileSystemWatcher);
        Assert.Equal(42, loaded.TimeWorkFileSystemWatcher);
        Assert.Equal(variant, loaded.Task_destination);
        // The volume serial comes back whatever the destination.
        Assert.Equal("1234", loaded.DR_VolumeSN);
        // Only the path field of the chosen destination comes back; for example, with FTP both the
        // local path and the removable folder load as null.
        Assert.Equal(variant == Task.DestinationVariant.LANorLOCAL ? "/backup" : null, loaded.Task_destinationLocalPath);
        Assert.Equal(variant == Task.DestinationVariant.REMOVABLE ? "Backups" : null, loaded.DR_DestinationFolder);
        if (variant == Task.DestinationVariant.FTP)
        {
            Assert.Equal("ftp.local", loaded.Task_destinationFTPAddr);
            Assert.Equal("/up", loaded.Task_destinationFTPPath);
            Assert.Equal(2121, loaded.Task_destinationFTPPort);
            Assert.Equal("ftpuser", loaded.Task_destinationFTPLogin);
            Assert.Equal("ftp pass", loaded.Task_destinationFTPPass);
            Assert.True(loaded.Task_destinationFTPPassive);
            Assert.True(loaded.Task_destinationFTPAdvProxiUse);
            Assert.Equal("proxy pass", loaded.Task_destinationFTPAdvProxiPass);
            Assert.Equal(7, loaded.Task_destinationFTPAdvProxiTimeout);
        }

        Assert.Equal(5, loaded.Filters.Count);
        foreach (Filter expected in task.Filters)
        {
            // Matching by type works because each type occurs once. Every public field, the
            // DateTimes included, must equal the saved value.
            Filter actual = loaded.Filters.Find(f => f.filter_type == expected.filter_type);
            foreach (var field in typeof(Filter).GetFields())
                Assert.Equal(field.GetValue(expected), field.GetValue(actual));
        }

        // Saving with four filters removed must also drop their stored entries. Loading into the
        // same object again must replace its list, leaving exactly one filter.
        task.Filters.RemoveRange(1, 4);
        task.Save();
        Assert.True(loaded.Load(task.ID));
        Assert.Single(loaded.Filters);
        Assert.True(task.Delete(task.ID));
    }

    [Fact]
    public void RunDateAndSizesAreReadBackAndUnknownIdsAreNotLoaded()
    {
        Task task = NewTask();
        task.Save();
        // The sizes are 1 MiB and 2 MiB, in bytes.
        task.SetLastRunDate();
        task.SetBackUpSize(1048576);
        task.SetSourceSize(2097152);

        Task loaded = new Task();
        Assert.True(loaded.Load(task.ID));
        // The loaded date may be up to one second earlier than the one in memory, but never later.
        Assert.InRange(loaded.LastRunDate, task.LastRunDate.AddSeconds(-1), task.LastRunDate);
        Assert.Equal(1048576, loaded.BackUpSize);
        Assert.Equal(2097152, loaded.SourceSize);
        Assert.True(task.Delete(task.ID));

        Task unknown = new Task();
        // After Delete the same ID no longer loads, and the object keeps its default name.
        Assert.False(unknown.Load(task.ID));
        Assert.Equal("Untitled", unknown.Name);
    }

    [Fact]
    public void DeleteRemovesTheKeyAndTheScheduledJob()
    {
        // The scheduler folder is created so that the job file can be written into it.
        Directory.CreateDirectory(TaskScheduler.ScheduledTasks.Folder);
        // Job files named with and without a prefix before the ID must both be removed by Delete.
        foreach (string format in new[] { "{0}", "ExtraBackup_{0}" })
        {
            Task task = NewTask();
            task.Save();
            string job = Path.Combine(TaskScheduler.ScheduledTasks.Folder, string.Format(format, task.ID) + ".job");
            // The contents do not matter; only whether the file exists is checked.
            File.WriteAllText(job, "job");

            Assert.True(task.Delete(task.ID));
            Assert.Null(Registry.CurrentUser.OpenSubKey(Settings.myRegKey + "\\Tasks\\" + task.ID));
            Assert.False(File.Exists(job));
        }
    }

    [Fact]
    public void CryptoIsKeyedByTheTaskId()
    {
        // An empty text and a Cyrillic one must both decrypt back with the same key.
        foreach (string text in new[] { "", "пароль 123" })
        {
            string encrypted = Crypto.Encrypt(text, 123456789);
            Assert.Equal(text, Crypto.Decrypt(encrypted, 123456789));
            // A key one apart must give a different ciphertext; the final check only shows that
            // the output differs from the input.
            Assert.NotEqual(encrypted, Crypto.Encrypt(text, 123456788));
        }
        Assert.NotEqual("secret", Crypto.Encrypt("secret", 1));
    }

    [Fact]
    public void SerializeRoundTripAndClone()
    {
        Task task = NewTask("/src");
        task.TaskCompressPassword = "secret";
        task.Task_destination = Task.DestinationVariant.FTP;
        task.Filters.Add(new Filter { file_masked_text = "*.txt" });

        // The compression password must not appear as plain text in the serialized form, yet must
        // come back after DeSerialize with the same ID.
        string text = task.Serialize();
        Assert.DoesNotContain("secret", text);
        Task back = Task.DeSerialize(text, task.ID);
        Assert.Equal(task.ID, back.ID);
        Assert.Equal("Test task", back.Name);
        Assert.Equal("secret", back.TaskCompressPassword);
        Assert.Equal(Task.DestinationVariant.FTP, back.Task_destination);
        Assert.Equal("*.txt", back.Filters[0].file_masked_text);

        // Clone gets a new ID and separate copies of the filter list and of each filter, and keeps
        // the other values.
        Task clone = (Task)task.Clone();
        Assert.NotEqual(task.ID, clone.ID);
        Assert.Equal(Task.DestinationVariant.FTP, clone.Task_destination);
        Assert.Equal("Test task", clone.Name);
        Assert.Equal("/src", clone.TaskSourceList);
        Assert.Equal("secret", clone.TaskCompressPassword);
        Assert.NotSame(task.Filters, clone.Filters);
        Assert.NotSame(task.Filters[0], clone.Filters[0]);
        Assert.Equal("*.txt", clone.Filters[0].file_masked_text);

        Filter filter = new Filter { folder_text = "abc", filter_type = Filter.filter_Type.folder };
        Filter copy = (Filter)filter.Clone();
        Assert.NotSame(filter, copy);
        Assert.Equal("abc", copy.folder_text);
        Assert.Equal(Filter.filter_Type.folder, copy.filter_type);
    }
}
