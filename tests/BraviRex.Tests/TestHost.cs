using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Application.StartupPath is the test host's folder, not this output folder: the licence server
/// stand-in and the images are copied beside the test host, as they stand beside BraviRex.exe.
/// </summary>
static class TestHost
{
    static TestHost()
    {
        string from = AppDomain.CurrentDomain.BaseDirectory;
        Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Images"));
        foreach (string file in Directory.GetFiles(Path.Combine(from, "Images")))
            File.Copy(file, Path.Combine(Application.StartupPath, "Images", Path.GetFileName(file)), true);
        File.Copy(Path.Combine(from, "server.exe"), Path.Combine(Application.StartupPath, "server.exe"), true);
    }

    internal static void Ready()
    {
    }
}
