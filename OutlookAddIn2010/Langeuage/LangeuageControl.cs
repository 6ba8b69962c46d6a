/*
 * Picks and applies the add-in's UI language. InitLanguage takes the saved language or, when none
 * is saved, derives one from the installed UI culture, then sets the thread cultures.
 * ChangeLanguage switches the culture and walks a form's controls recursively, reapplying
 * localized resources from that form type's resource set while keeping each control's size and
 * location. The static resource manager rm is set only while ChangeLanguage runs, and the
 * ApplyResource overloads read it, so they work only when called from inside it.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using OutlookAddIn2010.Properties;
using OutlookAddIn2010.Class;

namespace OutlookAddIn2010.Langeuage
{
    class LangeuageControl
    {

        /// <summary>
        /// Resource manager for the form being relocalized; non-null only during ChangeLanguage,
        /// and cleared in its finally block.
        /// </summary>
        static ComponentResourceManager rm;

        //初始化當前的語言包
        public static void InitLanguage()
        {
            var uiCulture = CultureInfo.InstalledUICulture;
            // Detection runs only when the saved language is empty; once saved, later calls reuse
            // it. Example: installed culture zh-HK maps to "zh-TW", which is saved.
            if (string.IsNullOrEmpty(Config.Default.Lang))
            {
                switch (uiCulture.Name)
                {
                    case "zh-TW":
                    case "zh-Hant":
                    case "zh-HK":
                    case "zh-MO":
                        Config.Default.Lang = "zh-TW";
                        break;
                    case "zh-Hans":
                    case "zh":
                    case "zh-CN":
                    case "zh-SG":
                        Config.Default.Lang = "zh-CN";
                        break;
                    default:
                        Config.Default.Lang = "en-US";
                        break;
                }
                Config.Default.Save();
            }

            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Config.Default.Lang);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(Config.Default.Lang);
            // Replaces the calendar in the current culture's date format with the Gregorian
            // calendar, whatever that language's default calendar is.
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.Calendar = new GregorianCalendar(); 
            // Timer threads (the import window's progress) start in this language too.
            CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            OutlookAddIn2010.Class.MaLog.Log($"InitLanguage lang = {Config.Default.Lang}");
        }

        

        //切換語言包
        public static void ChangeLanguage(Form form, string lang, Action OkCB)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }

            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(lang);
                Thread.CurrentThread.CurrentCulture.DateTimeFormat.Calendar = new GregorianCalendar(); // 西角曆
                CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                // Built from the form's type, so it reads the resource set generated for that
                // form, keyed by control names.
                rm = new ComponentResourceManager(form.GetType());

                // The form stays hidden while it is relocalized and is set to a fixed 911x274
                // size; the size saved here is restored once all controls are processed.
                form.Visible = false;

                var formOldSize = form.Size;
                form.Size = new Size(911, 274);

                foreach (Control c in form.Controls)
                {
                    // Combo box items and grid columns placed on the form itself, as for children.
                    if (c is ComboBox box) ApplyResource(box);
                    else if (c is DataGridView grid) ApplyResource(grid);
                    ApplyResource(c);
                }

                // The language is saved only after every control is updated, so an exception while
                // applying resources leaves the stored setting unchanged while finally still
                // clears rm.
                Config.Default.Lang = lang;
                Config.Default.Save();
                form.Size = formOldSize;

                form.Visible = true;
                
                OkCB();
                
                
            }
            finally
            {
                // Clearing rm even on failure makes any later ApplyResource call outside
                // ChangeLanguage throw.
                rm = null;
            }
        }

       

        //切換前端UI的語言
        private static void ApplyResource(Control control)
        {

            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            if (rm == null)
            {
                throw new ArgumentNullException("rm");
            }

            // ApplyResources may overwrite Size and Location from resources; restoring them keeps
            // the current layout while text and other localized properties change.
            Size controlOldSize = control.Size;
            Point controlOldLocation = control.Location;
            
            rm.ApplyResources(control, control.Name);

            control.Size = controlOldSize;
            control.Location = controlOldLocation;

            // Menu items are not in Controls, so menus are localized through their items. The
            // exact type name is compared, so a MenuStrip subclass falls through to the child
            // loop.
            if (control.GetType().ToString() == "System.Windows.Forms.MenuStrip")
            {
                ApplyResource((MenuStrip)control);
            }
            else
            {
                if (control.Name== "CurrentFilterUserLabel" &&control.Text.Trim()!="")
                {
                   
                    // Keeps the text after the first colon and prefixes the localized account
                    // word, e.g. "X: user01" becomes Lang.Account + ": user01". This label's
                    // children are not visited.
                    control.Text =string.Format("{0}: {1}", Lang.Account, control.Text.Split(':')[1].Trim());
                    
                }
                else
                {
                    foreach (Control childControl in control.Controls)
                    {
                        // Combo box items and grid columns are localized first, then the child
                        // itself is processed recursively.
                        switch (childControl.GetType().ToString())
                        {
                            case "System.Windows.Forms.ComboBox":
                                ApplyResource((ComboBox)childControl);
                                break;
                            case "System.Windows.Forms.DataGridView":
                                ApplyResource((DataGridView)childControl);
                                break;
                            default:

                                break;
                        }
                        ApplyResource(childControl);
                    }
                }

            }

        }

        private static void ApplyResource(MenuStrip menu)
        {
            if (menu == null)
            {
                throw new ArgumentNullException("menu");
            }
            if (rm == null)
            {
                throw new ArgumentNullException("rm");
            }

            if (menu != null)
            {
                foreach (ToolStripItem item in menu.Items)
                {
                    ApplyResource(item);
                }
            }
        }

        //切換前端UI的語言
        private static void ApplyResource(ToolStripItem toolStripItem)
        {

            if (toolStripItem == null)
            {
                throw new ArgumentNullException("toolStripItem");
            }
            if (rm == null)
            {
                throw new ArgumentNullException("rm");
            }

            rm.ApplyResources(toolStripItem, toolStripItem.Name);

            if (toolStripItem is ToolStripMenuItem)
            {
                foreach (ToolStripItem item in ((ToolStripMenuItem)toolStripItem).DropDownItems)
                {
                    ApplyResource(item);
                }
            }

        }

        //設置comboBox指定的語言
        private static void ApplyResource(ComboBox cBox)
        {
            // PageComboBox is skipped, so its items stay as they are.
            if (cBox.Name == "PageComboBox")
            {
                return;
            }
            if (cBox.Items.Count > 0)
            {
                string suffix = "";


                // Keys follow the designer pattern: the first item reads "Name.Items", later ones
                // "Name.Items1", "Name.Items2", so a three-item box reads Items, Items1, Items2.
                for (int index = 0; index < cBox.Items.Count; index++)
                {


                    if (index > 0)
                    {
                        suffix = index.ToString();
                    }

                    cBox.Items[index] = rm.GetString($"{cBox.Name}.Items{suffix}");

                }
            }
        }

        //設置gridView指定的語言
        private static void ApplyResource(DataGridView grid)
        {
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }
            if (rm == null)
            {
                throw new ArgumentNullException("rm");
            }

            foreach (DataGridViewColumn col in grid.Columns)
            {
                // Columns are not controls, so each column's localized properties are applied by
                // its own name.
                rm.ApplyResources(col, col.Name);
            }
        }
    }
}
