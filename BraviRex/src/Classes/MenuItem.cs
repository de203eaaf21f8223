/*
 * A top-level menu entry with a display name, a type string, a focus flag and its submenu entries,
 * whose list starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace BraviRex.Classes
{
    class MenuItem
    {
        public MenuItem()
        {
            Submenu = new List<SubItemMenu>();
        }

        public string Name { get; set; }
        public bool LostFocus { get; set; }
        public List<SubItemMenu> Submenu { get; set; }
        public string Type { get; set; }

    }
}
