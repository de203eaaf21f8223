/*
 * Each test gets its own temporary tree, because xUnit builds a new instance per test and disposes
 * it afterwards. The tree holds a.txt (3 bytes, modified 20 years back), read-only b.log (2000
 * bytes), sub/c.txt (10 bytes), sub/.d.txt (1 byte) and an empty folder. The helpers run a task's
 * GetFiles or GetPaths with the given filters and return names relative to root, sorted.
 */
using System;
using System.IO;
using System.Linq;
using NORREMEX.ExtraBackup.Common;
using Xunit;

public class FilterFilesTests : IDisposable
{
    /// <summary>
    /// The "N" format gives 32 hex digits with no hyphens, so each instance gets a unique folder.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "ebfiles-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// This is today's date at the time of day twelve hours from now. At 09:30 it gives today at
    /// 21:30, so a.txt's time of day lies far from that of the files written now.
    /// </summary>
    readonly DateTime offHours = DateTime.Today.Add(DateTime.Now.AddHours(12).TimeOfDay);

    public FilterFilesTests()
    {
        Directory.CreateDirectory(Path.Combine(root, "sub"));
        Directory.CreateDirectory(Path.Combine(root, "empty"));
        File.WriteAllText(Path.Combine(root, "a.txt"), "aaa");
        File.WriteAllText(Path.Combine(root, "b.log"), new string('b', 2000));
        File.WriteAllText(Path.Combine(root, "sub", "c.txt"), "cccccccccc");
        // The leading dot matters: the attribute test expects this file to count as hidden.
        File.WriteAllText(Path.Combine(root, "sub", ".d.txt"), "d");
        File.SetLastWriteTime(Path.Combine(root, "a.txt"), offHours.AddYears(-20));
        // The read-only flag is cleared again in Dispose, because a recursive Directory.Delete can
        // fail on a read-only file.
        new FileInfo(Path.Combine(root, "b.log")).IsReadOnly = true;
    }

    public void Dispose()
    {
        new FileInfo(Path.Combine(root, "b.log")).IsReadOnly = false;
        Directory.Delete(root, true);
    }

    Task With(params Filter[] filters)
    {
        // root and a.txt inside it are both listed, with a trailing separator, so the tests also
        // check that a file reached twice is reported only once.
        Task task = TaskTests.NewTask(root + ";" + Path.Combine(root, "a.txt") + ";");
        task.Filters.AddRange(filters);
        return task;
    }

    string[] Files(params Filter[] filters)
    {
        long size;
        // Cutting root.Length + 1 characters drops root and the separator after it. Turning
        // backslashes into slashes and sorting keeps the expected arrays independent of the
        // platform and of enumeration order.
        return With(filters).GetFiles(out size).Select(f => f.Substring(root.Length + 1).Replace('\\', '/')).OrderBy(f => f).ToArray();
    }

    string[] Paths(params Filter[] filters)
    {
        // root itself is shown as ".".
        return With(filters).GetPaths().Select(f => f == root ? "." : f.Substring(root.Length + 1)).OrderBy(f => f).ToArray();
    }

    static Filter F(Filter.filter_Type type, bool include = true)
    {
        return new Filter { filter_type = type, filter_include = include };
    }

    [Fact]
    public void EveryFileOnceWithItsSize()
    {
        long size;
        // The total is 3 + 2000 + 10 + 1 = 2014 bytes, with a.txt counted once even though the
        // source list names it twice.
        var files = With().GetFiles(out size);
        Assert.Equal(new[] { "a.txt", "b.log", "sub/.d.txt", "sub/c.txt" }, Files());
        Assert.Equal(4, files.Count);
        Assert.Equal(3 + 2000 + 10 + 1, size);
        Assert.Equal(new[] { ".", "empty", "sub" }, Paths());
    }

    [Fact]
    public void FileFilters()
    {
        Filter wildcard = F(Filter.filter_Type.file);
        // "?.TXT" matches case-insensitively and allows one character before the extension, so
        // ".d.txt" does not match; excluding with it returns exactly the other two files.
        wildcard.file_masked_text = "?.TXT";
        Assert.Equal(new[] { "a.txt", "sub/c.txt" }, Files(wildcard));

        wildcard.filter_include = false;
        Assert.Equal(new[] { "b.log", "sub/.d.txt" }, Files(wildcard));

        Filter name = F(Filter.filter_Type.file);
        // With name matching off, the text is taken as one exact file name. A disabled filter lets
        // all four files through.
        name.file_nameMathing = false;
        name.file_masked_text = "c.txt";
        Assert.Equal(new[] { "sub/c.txt" }, Files(name));

        name.filter_enabled = false;
        Assert.Equal(4, Files(name).Length);
    }

    [Fact]
    public void FolderFiltersMeetFilesAndFolders()
    {
        Filter sub = F(Filter.filter_Type.folder);
        // "SUB" matches the folder sub regardless of case. Including it keeps only sub's files and
        // sub itself; excluding it keeps the root files plus "." and empty.
        sub.folder_text = "SUB";
        Assert.Equal(new[] { "sub/.d.txt", "sub/c.txt" }, Files(sub));
        Assert.Equal(new[] { "sub" }, Paths(sub));

        sub.filter_include = false;
        Assert.Equal(new[] { "a.txt", "b.log" }, Files(sub));
        Assert.Equal(new[] { ".", "empty" }, Paths(sub));

        Filter empty = F(Filter.filter_Type.folder);
        // folder_empty selects only folders with no content.
        empty.folder_empty = true;
        Assert.Equal(new[] { "empty" }, Paths(empty));

        // a file filter leaves the folders alone
        Assert.Equal(3, Paths(new Filter { file_masked_text = "*.log" }).Length);
    }

    [Fact]
    public void DateTimeFilters()
    {
        Filter recent = F(Filter.filter_Type.dateTime);
        // a.txt, modified 20 years ago, fails "last 1 day". 300 months (25 years) covers all four
        // files, and a window from 21 to 19 years back catches only a.txt.
        recent.datetime_type = Filter.datetime_Type.days;
        recent.datetime_count_unit = 1;
        Assert.Equal(new[] { "b.log", "sub/.d.txt", "sub/c.txt" }, Files(recent));

        recent.datetime_type = Filter.datetime_Type.months;
        recent.datetime_count_unit = 300;
        Assert.Equal(4, Files(recent).Length);

        Filter between = F(Filter.filter_Type.dateTime);
        between.datetime_type = Filter.datetime_Type.date_beetwin;
        between.datetime_dateStart = offHours.AddYears(-21);
        between.datetime_dateEnd = offHours.AddYears(-19);
        Assert.Equal(new[] { "a.txt" }, Files(between));

        Filter time = F(Filter.filter_Type.dateTime);
        time.datetime_type = Filter.datetime_Type.time_beetwin;
        // Only a.txt has a modification time of day within a minute of offHours.
        time.datetime_timeStart = offHours.AddMinutes(-1);
        time.datetime_timeEned = offHours.AddMinutes(1);
        Assert.Equal(new[] { "a.txt" }, Files(time));

        Filter created = F(Filter.filter_Type.dateTime, false);
        created.datetime_variant = Filter.datetime_Variant.Created;
        created.datetime_type = Filter.datetime_Type.hours;
        // The count is left at its default; the test expects excluding by creation time in hours
        // to leave only a.txt.
        Assert.Equal(new[] { "a.txt" }, Files(created));
    }

    [Fact]
    public void AttributeFilters()
    {
        Filter attributes = F(Filter.filter_Type.attributes);
        // Read-only or hidden picks b.log and .d.txt. An attribute filter with no flags set keeps
        // the files that have neither flag.
        attributes.attributes_ReaadOnly = true;
        attributes.attributes_Hidden = true;
        Assert.Equal(new[] { "b.log", "sub/.d.txt" }, Files(attributes));

        Assert.Equal(new[] { "a.txt", "sub/c.txt" }, Files(F(Filter.filter_Type.attributes)));
    }

    [Fact]
    public void SizeFilters()
    {
        Filter size = F(Filter.filter_Type.size);
        size.size_size = 1;
        size.size_type = Filter.size_Type.KBytes;
        // The default size variant means "less than", so 1 KB keeps the 3-, 10- and 1-byte files;
        // Heigh keeps only the 2000-byte b.log.
        Assert.Equal(new[] { "a.txt", "sub/.d.txt", "sub/c.txt" }, Files(size));

        size.size_variant = Filter.size_Variant.Heigh;
        Assert.Equal(new[] { "b.log" }, Files(size));

        size.size_variant = Filter.size_Variant.Medium;
        // With Medium and 10 bytes, the test expects only the file of exactly 10 bytes. Low with 1
        // MB keeps all four.
        size.size_size = 10;
        size.size_type = Filter.size_Type.Bytes;
        Assert.Equal(new[] { "sub/c.txt" }, Files(size));

        size.size_size = 1;
        size.size_type = Filter.size_Type.MBytes;
        size.size_variant = Filter.size_Variant.Low;
        Assert.Equal(4, Files(size).Length);
    }

    [Fact]
    public void IncludeAndExcludeTogether()
    {
        Filter txt = new Filter { file_masked_text = "*.txt" };
        Filter notSub = F(Filter.filter_Type.folder, false);
        notSub.folder_text = "sub";
        Filter log = new Filter { file_masked_text = "*.log" };

        // Include filters act as alternatives and the exclude filter removes sub, so adding *.log
        // brings back b.log. The size then counts only the 3 bytes of a.txt.
        Assert.Equal(new[] { "a.txt" }, Files(txt, notSub));
        Assert.Equal(new[] { "a.txt", "b.log" }, Files(txt, log, notSub));

        long size;
        With(txt, notSub).GetFiles(out size);
        Assert.Equal(3, size);
    }
}
