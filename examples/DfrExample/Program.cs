/*
 * Walks every file under a folder, hashes each file's whole content with MD5, and groups files
 * with equal hashes. Groups of two or more count as duplicates. OriginalDetector then picks each
 * group's original, and the files it leaves checked are printed as copies. Found and duplicate
 * totals accumulate in one AnalizeResult that every FileNode is built with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using DfrLibrary;

/// <summary>
/// Пример: находит файлы одинакового содержания в папке и определяет оригинал в каждой группе
/// </summary>
class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 1 || !Directory.Exists(args[0]))
        {
            Console.WriteLine("Usage: DfrExample.exe <folder>");
            return 1;
        }

        // The log and Settings objects are created before any node is built or detected.
        LogEvent.Log = new LogEvent(AppDomain.CurrentDomain.BaseDirectory);
        new Settings();

        AnalizeResult result = new AnalizeResult();
        Dictionary<string, GroupNode> groups = new Dictionary<string, GroupNode>();
        MD5 md5 = MD5.Create();

        foreach (string fullName in Directory.GetFiles(args[0], "*", SearchOption.AllDirectories))
        {
            FileInfo info = new FileInfo(fullName);
            FileNode file = new FileNode(result);
            file.size = info.Length;
            file.name = info.Name;
            file.fullName = info.FullName;
            file.created = info.CreationTime;
            file.lastmodified = info.LastWriteTime;
            result.FoundCount += 1;
            result.FoundSize += file.size;

            // Each file is read whole into memory. BitConverter.ToString turns the digest into hex
            // pairs joined by hyphens, and that string is the group key.
            string hash = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(fullName)));
            GroupNode group;
            // The first file with a given hash starts the group and supplies its HASH, size and
            // name; later files with that hash are added to it.
            if (groups.TryGetValue(hash, out group))
                group.AddNode(file);
            else
                groups[hash] = new GroupNode(file) { HASH = hash, size = file.size, name = file.name };
        }

        foreach (GroupNode group in groups.Values)
        {
            // Single-file groups are skipped. DoublesCount counts every member of a duplicate
            // group, original included, so a group of three adds 3.
            if (group.Count < 2)
                continue;

            result.DoublesCount += group.Count;
            result.DoublesSize += group.Size;
            // The lines below rely on this call having set group.original and the files' check
            // states.
            OriginalDetector.IsOriginal(group, true);

            Console.WriteLine("Original: {0}", group.original.fullName);
            foreach (FileNode file in group.Files)
            {
                // Only files left in the Checked state are listed as copies.
                if (file.checkState == System.Windows.Forms.CheckState.Checked)
                    Console.WriteLine("  copy: {0} ({1})", file.fullName, Utils.SyzeToStr(file.size));
            }
        }

        Console.WriteLine("Found: {0} files, {1}", result.FoundCount, Utils.SyzeToStr(result.FoundSize));
        Console.WriteLine("Duplicates: {0} files, {1}", result.DoublesCount, Utils.SyzeToStr(result.DoublesSize));
        Console.WriteLine("Checked: {0} files, {1}", result.CheckedCount, Utils.SyzeToStr(result.CheckedSize));
        return 0;
    }
}
