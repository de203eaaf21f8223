/*
 * Tests that OriginalDetector chooses a group's original using the rules in
 * Settings.settings.WhichCopyItems: words in the path, path length, characters that are not
 * allowed, dates and name length. It also checks that deleting the original moves the role to
 * another file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DfrLibrary;
using Xunit;

public class OriginalDetectorTests : DfrTestBase
{
    readonly AnalizeResult result = new AnalizeResult();

    /// <summary>
    /// Runs the rules named in <paramref name="rules"/>, comma-separated and in that order.
    /// </summary>
    FileNode Detect(string rules, params FileNode[] files)
    {
        // Each rule name becomes an enabled WhichCopyItem, and together they replace the whole
        // list.
        Settings.settings.WhichCopyItems = rules.Split(',').Select(rule => new Settings.WhichCopyItem(rule, true)).ToList();
        GroupNode group = Group(files);
        OriginalDetector.IsOriginal(group, true);
        // After detection the original must be the only unchecked file.
        foreach (FileNode file in group.Files)
            Assert.Equal(file == group.original ? System.Windows.Forms.CheckState.Unchecked : System.Windows.Forms.CheckState.Checked, file.checkState);
        return group.original;
    }

    [Fact]
    public void NameWordsInThePathPickTheOriginal()
    {
        Settings.settings.FullPathContains = "Backup;Photo";
        FileNode photo = Node(result, "/home/PHOTO/x.jpg", 5);
        // Path words match ignoring case, so /home/PHOTO matches Photo.
        Assert.Same(photo, Detect("name", Node(result, "/tmp/x.jpg", 5), photo, Node(result, "/other/x.jpg", 5)));
    }

    [Fact]
    public void PathLengthPicksTheShortestOrLongestFolder()
    {
        FileNode shortest = Node(result, "/a/x.txt", 5);
        FileNode longest = Node(result, "/aaaaaa/x.txt", 5);
        Settings.settings.IsShortFilePath = true;
        // The folder /a is the shortest and /aaaaaa the longest.
        Assert.Same(shortest, Detect("filepath", Node(result, "/aaa/x.txt", 5), longest, shortest));
        Settings.settings.IsShortFilePath = false;
        Assert.Same(longest, Detect("filepath", Node(result, "/aaa/x.txt", 5), longest, shortest));

        // a later rule that drops the one file left keeps it as the original
        Settings.settings.IsShortFilePath = true;
        Assert.Same(shortest, Detect("filepath,filename", Node(result, "/aaa/x.txt", 5), shortest));
    }

    [Fact]
    public void NotAllowedCharactersDropAFile()
    {
        Settings.settings.FullPathNotContains = "%#";
        FileNode plain = Node(result, "/d/plain.txt", 5);
        // Paths containing % or # are dropped, which leaves plain.
        Assert.Same(plain, Detect("notcontains", Node(result, "/d/a%b.txt", 5), plain, Node(result, "/d/#c.txt", 5)));
    }

    [Fact]
    public void DatesPickTheEarliestOrLatestFile()
    {
        FileNode oldest = Node(result, "/d/1.txt", 5, 1);
        FileNode newest = Node(result, "/d/3.txt", 5, 3);
        Settings.settings.DateModifyOrCreate = Settings.DateModifyCreate.modifymore;
        // With modifymore the file named oldest wins, and with createolder the one named newest.
        Assert.Same(oldest, Detect("original", Node(result, "/d/2.txt", 5, 2), oldest, newest));
        Settings.settings.DateModifyOrCreate = Settings.DateModifyCreate.createolder;
        Assert.Same(newest, Detect("original", Node(result, "/d/2.txt", 5, 2), oldest, newest));

        // the first file is dropped by comparing with itself and two older ones are left
        Settings.settings.DateModifyOrCreate = Settings.DateModifyCreate.modifymore;
        Assert.NotSame(newest, Detect("original", newest, oldest, Node(result, "/d/2.txt", 5, 2)));
    }

    [Fact]
    public void NameLengthPicksTheShortestOrLongestName()
    {
        FileNode shortest = Node(result, "/d/a.txt", 5);
        FileNode longest = Node(result, "/d/abcdef.txt", 5);
        Settings.settings.IsShortFileName = false;
        // IsShortFileName false picks the longest name, and true picks the shortest.
        Assert.Same(longest, Detect("filename", Node(result, "/d/abc.txt", 5), shortest, longest));
        Settings.settings.IsShortFileName = true;
        Assert.Same(shortest, Detect("filename", Node(result, "/d/abc.txt", 5), shortest, longest));
    }

    [Fact]
    public void DeletingTheOriginalChoosesANewOne()
    {
        FileNode a = Node(result, "/d/a.txt", 5), b = Node(result, "/d/b.txt", 5), c = Node(result, "/d/c.txt", 5);
        GroupNode group = Group(a, b, c);
        // Without automatic detection, deleting the original a hands the role to c; with it turned
        // on, deleting c falls back to b.
        Settings.settings.UseAutoDefainOriginal = false;
        group.original = a;
        a.status = StatusNode.Deleted;
        Assert.Same(c, group.original);

        Settings.settings.UseAutoDefainOriginal = true;
        c.status = StatusNode.Deleted;
        Assert.Same(b, group.original);

        // the deleted first file is not kept when the rules leave several files
        Settings.settings.FullPathContains = "/d/";
        Settings.settings.WhichCopyItems = new List<Settings.WhichCopyItem> { new Settings.WhichCopyItem("name", true) };
        FileNode x = Node(result, "/d/x.txt", 5), y = Node(result, "/d/y.txt", 5), z = Node(result, "/d/z.txt", 5);
        group = Group(x, y, z);
        // The name rule matches all three paths, and the original must still be a file that is not
        // deleted.
        x.status = StatusNode.Deleted;
        Assert.NotSame(x, group.original);
    }
}
