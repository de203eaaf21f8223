/*
 * A static event announces a settings change to all subscribers, passing null for both the sender
 * and the arguments.
 */
using System;
using System.Windows.Forms;

namespace DfrLibrary
{
    public class Events
    {
        public static event EventHandler originalSettingsChange;
        public static void SendOriginalSettingsChange()
        {
            // This check skips raising the event when nothing is subscribed.
            if(originalSettingsChange != null)
            {
                originalSettingsChange(null, null);
            }
        }
    }
}
