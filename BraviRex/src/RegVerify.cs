/*
 * Updates the main window after an activation check. SetRegStatus runs KeyVerify, records the
 * outcome in Settings.IsRegistered, then calls SetMainTitle, which shows the program name with
 * either Not Activated or the registered name.
 */
namespace BraviRex
{
    namespace Registration
    {
        class RegVerify
        {
            #region SetMainTitle
            public void SetMainTitle()
            {
                string s = string.Format("{0}: {1}", Settings.ProgrammName, "Not Activated");

                if (Settings.IsRegistered)
                {
                    Settings.IsRegistered = true;
                    s = string.Format("{0}: {1}", Settings.ProgrammName, Settings.RName);
                    // Once registered, the main form no longer offers the registration entry.
                    MainForm.mainform.RemoveRegistrationItem();
                }

                MainForm.mainform.Text = s;
            }
            #endregion

            #region SetRegStatus
            public void SetRegStatus()
            {
                string title = string.Format("{0}: {1}", Settings.ProgrammName, "Not Activated");

                // A new KeyVerify brings a fresh nonce. Its check also fills Settings.RName, which
                // SetMainTitle then reads for the title.
                KeyVerify kv = new KeyVerify();

                int _proverka = kv.IsRegistered();

                if (_proverka == 0)
                {
                    Settings.IsRegistered = true;
                    SetMainTitle();
                    return;
                }
                else
                {
                    Settings.IsRegistered = false;
                    SetMainTitle();
                    return;
                }

            }
            #endregion
        }
    }
}
