/*
 * Builds the menu tree from XML: the file named by Settings.XmlName in the application folder when
 * it exists, otherwise an embedded resource. Each top-level Item element becomes a MenuItem, and
 * each of its Subitem elements becomes a SubItemMenu. A submenu's activation starts from
 * Settings.IsRegistered and, when that is false, is set by KeyVerify.proverka on the entry's
 * product code. Both lists are filled by inserting at the front, so the result runs in reverse
 * document order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using BraviRex.Registration;

namespace BraviRex.Classes
{
    /// <summary>
    /// Создание меню
    /// </summary>
    class MenuItems
    {
        /// <summary>
        /// Returns a new list on each call; a malformed file makes Load throw an XmlException
        /// instead of falling back to the resource.
        /// </summary>
        public List<MenuItem> CreateMenu()
        {
            List<MenuItem> ListMenuItem = new List<MenuItem>();
            MenuItem currentMenuItem = null;

            XmlDocument xdoc = new XmlDocument();

            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\" + Settings.XmlName))
            {
                xdoc.Load(System.Windows.Forms.Application.StartupPath + "\\" + Settings.XmlName);
            }
            else
                xdoc.LoadXml(BraviRex.Properties.Resources.Menu);

            #region Создание меню
            // Only direct children named Item are used, and unknown child elements are ignored.
            // For the plain text fields, the last of repeated elements wins.
            foreach (XmlNode xnode in xdoc.DocumentElement.ChildNodes)
            {
                if (xnode.Name == "Item") //создание пунктов верхнего меню
                {
                    currentMenuItem = new MenuItem();
                    currentMenuItem.LostFocus = false;
                    foreach (XmlNode xmenu in xnode.ChildNodes) //создание дочерних иконок с описанием
                    {
                        if (xmenu.Name == "Name")
                            currentMenuItem.Name = xmenu.InnerText;
                        if (xmenu.Name == "Type")
                            currentMenuItem.Type = xmenu.InnerText;
                        if (xmenu.Name == "Subitem") //создание дочерних иконок с описанием
                        {
                            SubItemMenu submenu = new SubItemMenu();
                            // When the whole program is registered, entries start active, so any
                            // ProductCode element is skipped and ProductCode stays null.
                            submenu.IsActive = Settings.IsRegistered;

                            foreach (XmlNode xsub in xmenu.ChildNodes) //создание дочерних иконок с описанием
                            {
                                if (xsub.Name == "Name")
                                    submenu.Name = xsub.InnerText;

                                if (xsub.Name == "Description")
                                    submenu.Description = xsub.InnerText;

                                if (xsub.Name == "Image")
                                    submenu.Picture = xsub.InnerText;

                                if (xsub.Name == "Screen")
                                    submenu.Screen = xsub.InnerText;

                                if (xsub.Name == "Header")
                                    submenu.Header = xsub.InnerText;

                                // Replace turns each non-overlapping pair of spaces into one in a
                                // single pass: four spaces become two and three become two, so
                                // longer runs are not fully collapsed.
                                if (xsub.Name == "Features")
                                    submenu.Features = xsub.InnerText.Replace("  ", " ");

                                // The code is upper-cased before the check, and an empty code
                                // leaves the entry inactive. The name and quantity returned
                                // through the out parameters are discarded.
                                if (xsub.Name == "ProductCode" && !submenu.IsActive)
                                {
                                    submenu.ProductCode = xsub.InnerText.ToUpper();
                                    string _name = String.Empty;
                                    int _quantity = 0;

                                    if (!String.IsNullOrEmpty(submenu.ProductCode))
                                    {
                                        KeyVerify srv = new KeyVerify();

                                        submenu.IsActive = srv.proverka(out _name, out _quantity, submenu.ProductCode);
                                    }
                                }

                                if (xsub.Name == "Path")
                                    submenu.StartupPath = xsub.InnerText;

                                if (xsub.Name == "AdministratorPermission")
                                    submenu.AdministratorStartPermission = xsub.InnerText == "1";
                            }
                            // Inserting at index 0 reverses the order: subitems A, B, C in the
                            // file end up as C, B, A.
                            currentMenuItem.Submenu.Insert(0, submenu);

                        }
                    }
                    // Top-level items use the same front insertion, so the first Item in the file
                    // ends up last in the list.
                    ListMenuItem.Insert(0, currentMenuItem);

                }
            }
            #endregion
            return ListMenuItem;
        }


    }
}
