/*
 * Base class for the DfrLibrary tests. Each test instance gets a fresh temp folder for the log and
 * a unique registry path, then constructs Settings so that Settings.settings starts from defaults.
 * Node and Group build in-memory FileNode and GroupNode values.
 */
using System;
using System.IO;
using DfrLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the caller's part: a log in a temp folder and settings under a registry path of their own.
/// </summary>
public abstract class DfrTestBase
{
    protected readonly string Dir;

    protected DfrTestBase()
    {
        Dir = Path.Combine(Path.GetTempPath(), "dfrtest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Dir);
        // A new GUID per test keeps values saved by one test out of the next. The path is set
        // before new Settings() runs.
        Settings.RegistryPath = @"Software\DfrTests\" + Guid.NewGuid().ToString("N") + @"\";
        LogEvent.Log = new LogEvent(Dir);
        new Settings();
    }

    protected string LogText
    {
        get { return File.ReadAllText(Path.Combine(Dir, "Duplicate File Remover.log")); }
    }

    protected static FileNode Node(AnalizeResult result, string fullName, long size, int ageDays = 0)
    {
        FileNode node = new FileNode(result);
        node.size = size;
        node.name = Path.GetFileName(fullName);
        node.fullName = fullName;
        node.created = new DateTime(2020, 1, 1).AddDays(ageDays);
        node.lastmodified = node.created;
        return node;
    }

    protected static GroupNode Group(params FileNode[] files)
    {
        // The first file seeds the group, so at least one file must be passed.
        GroupNode group = new GroupNode(files[0]);
        for (int i = 1; i < files.Length; i++)
            group.AddNode(files[i]);
        return group;
    }
}
