/*
 * Saves a backup task with two filters, one that includes *.txt files and one that excludes
 * folders matching "temp", then loads it back by the ID it holds after Save. It prints the loaded
 * task's filters, files, total size and folders, and deletes it. Exit code 1 means a bad argument
 * or a failed load; 0 means the whole round trip ran.
 */
using System;
using System.IO;
using NORREMEX.ExtraBackup.Common;

/// <summary>
/// Example: a backup task with two filters is saved, loaded back by ID, lists its files and is deleted.
/// </summary>
class Program
{
    static int Main(string[] args)
    {
        // Exactly one argument, naming an existing folder, is accepted; anything else prints the
        // usage line and exits with 1.
        if (args.Length != 1 || !Directory.Exists(args[0]))
        {
            Console.WriteLine("Usage: BackupExample.exe <source folder>");
            return 1;
        }

        Task task = new Task();
        task.Name = "Example task";
        task.TaskSourceList = Path.GetFullPath(args[0]);
        task.Task_destinationLocalPath = Path.Combine(Path.GetTempPath(), "ExampleBackup");
        task.User_login_LOCAL = Environment.UserName;
        // The three DR_ volume fields are set to empty strings rather than left unset.
        task.DR_VolumeLetter = "";
        task.DR_VolumeLabel = "";
        task.DR_VolumeSN = "";

        Filter include = new Filter();
        include.file_masked_text = "*.txt";
        task.Filters.Add(include);

        Filter exclude = new Filter();
        // An exclude filter is made by clearing filter_include and switching the type to folder;
        // folder_text is the name to match.
        exclude.filter_include = false;
        exclude.filter_type = Filter.filter_Type.folder;
        exclude.folder_text = "temp";
        task.Filters.Add(exclude);

        task.Save();

        Task loaded = new Task();
        // A fresh Task is filled from storage by ID; Load reports failure through its bool result,
        // not by throwing.
        if (!loaded.Load(task.ID))
        {
            Console.WriteLine("Task {0} was not loaded", task.ID);
            return 1;
        }

        Console.WriteLine("Task {0} \"{1}\"", loaded.ID, loaded.Name);
        foreach (Filter filter in loaded.Filters)
            Console.WriteLine("Filter: {0}", filter.Filter_Name);

        long size;
        // GetFiles returns the matching file paths and reports their combined byte count through
        // the out parameter.
        foreach (string file in loaded.GetFiles(out size))
            Console.WriteLine("File: {0}", file);
        Console.WriteLine("Size: {0} bytes", size);

        foreach (string path in loaded.GetPaths())
            Console.WriteLine("Folder: {0}", path);

        // The result of Delete for the task's own ID is printed.
        Console.WriteLine("Deleted: {0}", loaded.Delete(loaded.ID));
        return 0;
    }
}
