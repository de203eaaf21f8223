// Stand-in for the licence server server.exe, which can't be had here.
// It always refuses: every check is answered with an empty name and quantity 0,
// and a key handed to it is read and dropped. Nothing can pass a licence check through it.
using System;
using System.IO;

namespace LicenseServer
{
    class Program
    {
        const string server_d = "server_d.temp";
        const string server_up = "server_up.temp";

        static void Main(string[] args)
        {
            string temp = Path.GetTempPath();

            // без параметров: ключ ждёт в server_up.temp
            if (args.Length == 0)
            {
                string key = Path.Combine(temp, server_up);
                if (File.Exists(key))
                    File.Delete(key);
                return;
            }

            // проверка: server.exe <number> <product code>
            File.WriteAllLines(Path.Combine(temp, server_d), new string[]
            {
                "[server]",
                "{GUID 1234-4321}=",
                "{GUID 1234-4322}=0",
                "{GUID 1234-4323}=" + args[0],
            });
        }
    }
}
