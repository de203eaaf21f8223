/*
 * Checks product activation by running a server.exe found next to the application and reading its
 * answer back from temp files. Each instance takes a clock-based nonce and passes it to the server
 * as an argument. The server writes an INI result file, and the check accepts that file only if it
 * echoes the same nonce. EnterKey first drops the key into a temp file for the server, then reruns
 * the same check.
 */
using System;

using CommonLibrary;

using Microsoft.Win32;
using System.IO;

using System.Diagnostics;
using System.Windows.Forms;



namespace BraviRex
{
    namespace Registration
    {
        public class KeyVerify
        {
            private RegistryKey DemoNKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\uses");
            const string server_d = "server_d.temp";
            const string server_up = "server_up.temp";
            const string ServerExe = "server.exe";
            /// <summary>
            /// Taken from the clock once per instance. The server must return this exact value as
            /// the serial, so a result left over from another instance's run fails the match.
            /// </summary>
            public long rndcode = DateTime.Now.Ticks;
            #region DemoNSave
            public static int DemoNDaY = 30;
            public static int DemoNDay = DemoNDaY;
            public static DateTime DemoND = DateTime.MinValue;
            public static DateTime LastD = DateTime.MinValue;
            public void DemoNSave()
            {
            }
            #endregion
            #region DemoNLoad
            public void DemoNLoad()
            {
            }
            #endregion
            #region IsRegistered
            /// <summary>
            /// Returns 0 when activated and 1 otherwise, so callers test for zero as success. It
            /// also fills Settings.RName and Settings.Quantity through proverka().
            /// </summary>
            public int IsRegistered()
            {


                if (proverka() == true)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            #endregion
            #region EnterKey
            public bool EnterKey(string KeyCode)
            {
                // The key has to reach the server before the check runs, because the check
                // launches the server again and reads its fresh result.
                rewrite(KeyCode);

                if (proverka() == true)
                {
                    return true;
                }
                else
                { return false; }
            }
            #endregion
            #region rewrite
            public void rewrite(string KeyCode)
            {
                string server_path = Path.GetTempPath() + Path.DirectorySeparatorChar;

                FileInfo serverf = new FileInfo(Application.StartupPath + Path.DirectorySeparatorChar + ServerExe);

                if (serverf.Exists)
                {
                    // FileMode.Create replaces any earlier key file, so only the latest key is
                    // handed over.
                    FileStream fs = new FileStream(server_path + server_up, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs);

                    sw.WriteLine(KeyCode);

                    sw.Close();
                    fs.Close();

                    // Waiting for exit lets the server finish with the key file before the check
                    // starts. Any failure to start is swallowed, and the following check decides
                    // the outcome.
                    try
                    {
                        Process proc = SafeProcStart.Start(Application.StartupPath + Path.DirectorySeparatorChar + ServerExe);
                        if (proc != null)
                        {
                            proc.WaitForExit();
                        }
                    }
                    catch { }
                }
                else
                {

                    MessageBox.Show("server not found!");
                }
            }
            #endregion
            #region proverka
            public bool proverka()
            {
                // The result goes straight into Settings.RName and Settings.Quantity, so those
                // fields are overwritten on every call.
                return proverka(out Settings.RName, out Settings.Quantity, "EDTS");
            }
            #endregion
            #region proverka
            public bool proverka(out string Name, out int Quantity, string ProductCode)
            {
                if (string.IsNullOrEmpty(ProductCode))
                {
                    ProductCode = string.Empty;
                }

                string vName = "Not Activated";

                string server_path = Path.GetTempPath();

                // Defaults are set before any work, so the returns that happen before the result
                // file is read report Not Activated with zero quantity.
                Name = vName;
                Quantity = 0;

                try
                {
                    long randcode = rndcode;

                    int proverka = 1;
                    string sn = "";

                    FileInfo server_df = new FileInfo(server_path + Path.DirectorySeparatorChar + server_d);
                    // Removing a stale result file means only output written by this run can be
                    // read below.
                    if (server_df.Exists)
                    {
                        File.Delete(server_path + Path.DirectorySeparatorChar + server_d);
                    }

                    FileInfo serverf = new FileInfo(Application.StartupPath + Path.DirectorySeparatorChar + ServerExe);

                    if (serverf.Exists)
                    {
                        try
                        {
                            // The server gets the nonce and the product code as two
                            // space-separated arguments. It is waited on so its result file exists
                            // before the read below.
                            Process proc = SafeProcStart.Start(string.Format("{0}{1}{2}", Application.StartupPath, Path.DirectorySeparatorChar, ServerExe), randcode.ToString() + " " + ProductCode);
                            if (proc != null)
                            {
                                proc.WaitForExit();
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        MessageBox.Show("server not found!");

                        return false;
                    }

                    if ((new FileInfo(server_path + server_d)).Exists)
                    {
                        RegIniFile sf = new RegIniFile(server_path + Path.DirectorySeparatorChar + server_d);

                        Name = sf.IniReadValue("server", "{GUID 1234-4321}", "");
                        // A non-numeric quantity makes Convert.ToInt32 throw, and the outer catch
                        // turns that into false.
                        Quantity = Convert.ToInt32(sf.IniReadValue("server", "{GUID 1234-4322}", "0"));
                        sn = sf.IniReadValue("server", "{GUID 1234-4323}", "");

                        File.Delete(server_path + server_d);
                    }

                    if (Name.Trim().Length > 0)
                    {
                        // Acceptance needs three things: a positive quantity, a serial equal to
                        // the nonce, and the name's last character equal to the serial's sixth
                        // character from the end. For nonce 638000000000123456 that character is
                        // '1', so a returned name Office1 passes and is trimmed to Office.
                        if (Quantity > 0 && randcode.ToString() == sn)
                        {
                            char c = Name[Name.Length - 1];
                            string s = sn[sn.Length - 6].ToString();
                            if (string.Compare(c.ToString(), s) == 0)
                            {
                                Name = Name.Substring(0, Name.Length - 1);

                                proverka = 0;
                            }
                        }
                    }
                    else
                    {
                        Name = vName;
                        return false;
                    }

                    if (proverka == 0)
                    {
                        return true;
                    }
                    else
                    {
                        Name = vName;

                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            #endregion

        }
    }
}
