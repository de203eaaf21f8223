/*
 * Holds descriptive data for a plugin: version, name, description, author, icon and supported
 * extensions, in settable properties with no logic.
 */
using System;
using System.Drawing;

namespace DfrLibrary
{
    public class PluginInfo
    {
        public PluginInfo()
        {
        }

        public Version version { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string author { get; set; }
        public Bitmap ico { get; set; }
        public string[] supportExtensions { get; set; }
    }
}
