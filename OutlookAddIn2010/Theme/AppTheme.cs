/*
 * Restyles a form's existing controls in place. UseTheme records the form's name, then Apply walks
 * the control tree depth first and passes each child to an ApplyTheme overload chosen by its exact
 * runtime type name. Button styling depends on both the recorded form name and the control's name,
 * and it wires shared handlers. Button_EnabledChanged swaps colors when a button is enabled or
 * disabled. The TopButton handlers switch tab images using a List<string> kept in each tab
 * button's Tag, where an "active" entry marks the selected tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using Control = System.Windows.Forms.Control;
using Button = System.Windows.Forms.Button;


namespace OutlookAddIn2010.Theme
{
    class AppTheme
    {
        /// <summary>
        /// Set by UseTheme before the tree walk so that ApplyTheme(Button) can choose the MailList
        /// rules. Being static, one value is shared across all forms until the next UseTheme call.
        /// </summary>
        private static string FormName { get; set; }

        private static void ApplyTheme(TextBox control)
        {
            
        }

        private static void ApplyTheme(Label control)
        {
            
        }

        private static void ApplyTheme(Panel control)
        {
            
        }
        
        /// <summary>
        /// Gives alternate rows a grey background and sets a left-aligned, non-wrapping bold
        /// default cell style with a light blue selection.
        /// </summary>
        private static void ApplyTheme(DataGridView control)
        {
            DataGridViewCellStyle alternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            alternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(220, 221, 221);
            alternatingRowsDefaultCellStyle.ForeColor = Color.Black;
            control.AlternatingRowsDefaultCellStyle = alternatingRowsDefaultCellStyle;
            
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("新細明體", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            defaultCellStyle.ForeColor = Color.Black;
            defaultCellStyle.SelectionBackColor = Color.FromArgb(196, 222, 241);
            defaultCellStyle.SelectionForeColor = Color.FromArgb(89, 87, 87);
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            control.DefaultCellStyle = defaultCellStyle;
        }

        /// <summary>
        /// Apply reaches this overload only through the RoundButton case, so RoundButtons get a
        /// fixed size and color but none of the Button overload's event handlers.
        /// </summary>
        private static void ApplyTheme(RoundButton control)
        {
            control.BackColor = Color.FromArgb(110, 141, 196);
            control.FlatStyle = FlatStyle.Popup;
            control.Font = new Font("新細明體", 9.75F);
            control.ForeColor = Color.White;
            control.Size = new Size(75, 25);
            control.TextAlign = ContentAlignment.TopCenter;
        }

        private static void ApplyTheme(Button control)
        {
            control.Cursor = Cursors.Hand;
            control.FlatAppearance.BorderSize = 0;
            
            // Top padding is a tenth of the height using integer division: a height of 25 gives 2,
            // and heights 30 to 39 give 3. The branches below raise a result of 3 to 6.
            int padding = control.Size.Height / 10;


            control.UseVisualStyleBackColor = true;

            // Only the form named MailList gets per-button rules; buttons on any other form take
            // the blue style in the else branch.
            if (FormName == "MailList")
            {
                switch (control.Name)
                {
                    case "ClearButton":
                        control.BackColor = Color.FromArgb(110, 141, 196);
                        control.FlatAppearance.MouseDownBackColor = Color.FromArgb(41, 83, 125);
                        control.FlatAppearance.MouseOverBackColor = Color.FromArgb(71, 122, 173);
                        control.EnabledChanged += Button_EnabledChanged;
                        break;
                    case "LoginTypeButton":
                        if (padding == 3)
                        {
                            padding = 6;
                        }

                        // The Top handlers cast Tag to List<string>, so the list must exist first.
                        // An existing Tag is kept as it is and must already be a List<string>, or
                        // those casts throw.
                        if (control.Tag == null)
                        {
                            control.Tag = new List<string> { };
                        }
                        control.Padding = new Padding(0, padding, 0, 0);
                        control.TextAlign = ContentAlignment.TopCenter;

                        control.FlatStyle = FlatStyle.Flat;
                        control.UseVisualStyleBackColor = true;
                        control.FlatAppearance.MouseDownBackColor = Color.Transparent;
                        control.FlatAppearance.MouseOverBackColor = Color.Transparent;

                        // Attaching these handlers makes this button one of the tabs that
                        // TopButton_MouseClick switches between.
                        control.MouseMove += TopButton_MouseMove;
                        control.MouseLeave += TopButton_MouseLeave;
                        control.MouseClick += TopButton_MouseClick;
                        break;
                    case "OAuthLoginTypeButton":
                        if (padding == 3)
                        {
                            padding = 6;
                        }

                        if (control.Tag == null)
                        {
                            control.Tag = new List<string> { };
                        }
                        control.Padding = new Padding(0, padding, 0, 0);
                        control.TextAlign = ContentAlignment.TopCenter;

                        control.FlatStyle = FlatStyle.Flat;
                        control.UseVisualStyleBackColor = true;
                        control.FlatAppearance.MouseDownBackColor = Color.Transparent;
                        control.FlatAppearance.MouseOverBackColor = Color.Transparent;

                        control.MouseMove += TopButton_MouseMove;
                        control.MouseLeave += TopButton_MouseLeave;
                        control.MouseClick += TopButton_MouseClick;
                        break;
                    // The two OAuth provider buttons only get a flat, transparent look, with no
                    // colors or handlers.
                    case "GoogleOAuthButton":
                    case "Office365OAuthButton":
                        control.UseVisualStyleBackColor = true;
                        control.FlatStyle = FlatStyle.Flat;
                        control.FlatAppearance.MouseDownBackColor = Color.Transparent;
                        control.FlatAppearance.MouseOverBackColor = Color.Transparent;
                        break;
                    case "Download_ALL_PST_Button":
                        control.BackColor = Color.FromArgb(110, 141, 196);
                        control.FlatAppearance.MouseDownBackColor = Color.FromArgb(41, 83, 125);
                        control.FlatAppearance.MouseOverBackColor = Color.FromArgb(71, 122, 173);
                        control.FlatStyle = FlatStyle.Flat;
                        control.ForeColor = Color.White;
                        control.TextAlign = ContentAlignment.MiddleLeft;
                        control.UseVisualStyleBackColor = true;
                        control.EnabledChanged += Button_EnabledChanged;

                        // The handler is attached before Enabled is turned off. If the button was
                        // enabled, this change fires Button_EnabledChanged and gives it the white
                        // disabled colors.
                        control.Visible = false;
                        control.Enabled = false;
                        break;
                    // Any other MailList button gets the blue style with padded, top-centered text
                    // and the enabled-state handler.
                    default:
                        control.BackColor = Color.FromArgb(110, 141, 196);
                        control.FlatAppearance.MouseDownBackColor = Color.FromArgb(41, 83, 125);
                        control.FlatAppearance.MouseOverBackColor = Color.FromArgb(71, 122, 173);
                        control.FlatStyle = FlatStyle.Flat;
                        control.ForeColor = Color.White;

                        if (padding == 3)
                        {
                            padding = 6;
                        }
                        control.Padding = new Padding(0, padding, 0, 0);
                        control.TextAlign = ContentAlignment.TopCenter;
                        control.UseVisualStyleBackColor = true;
                        control.EnabledChanged += Button_EnabledChanged;
                        break;
                }

                
            }
            else
            {
                control.BackColor = Color.FromArgb(110, 141, 196);
                control.FlatAppearance.MouseDownBackColor = Color.FromArgb(41, 83, 125);
                control.FlatAppearance.MouseOverBackColor = Color.FromArgb(71, 122, 173);
                control.FlatStyle = FlatStyle.Flat;
                control.ForeColor = Color.White;

                if (padding == 3)
                {
                    padding = 6;
                }
                control.Padding = new Padding(0, padding, 0, 0);
                control.TextAlign = ContentAlignment.TopCenter;
                control.UseVisualStyleBackColor = true;
                control.EnabledChanged += Button_EnabledChanged;
            }
        }
        
        /// <summary>
        /// Only records the name for the Button rules; the form itself is not restyled.
        /// </summary>
        private static void ApplyTheme(Form form)
        {
            FormName = form.Name;
        }
        
        private static void ApplyTheme(CheckBox control)
        {
            // Only the check box named SSLCheckBox changes: it is drawn as a toggle button at
            // least 75 by 25.
            if (control.Name == "SSLCheckBox")
            {
                control.Appearance = Appearance.Button;
                control.TextAlign = ContentAlignment.MiddleCenter;
                control.MinimumSize = new Size(75, 25);
            }
        }
        
        /// <summary>
        /// The switch compares full type names, so a subclass other than RoundButton falls to
        /// default and gets no styling. The recursion below still reaches its children.
        /// </summary>
        private static void Apply(Control control)
        {
            foreach (Control child in control.Controls)
            {
                switch (child.GetType().ToString())
                {
                    case "System.Windows.Forms.TextBox":
                        ApplyTheme((TextBox)child);
                        break;
                    case "System.Windows.Forms.CheckBox":
                        ApplyTheme((CheckBox)child);
                        break;
                    case "System.Windows.Forms.Label":
                        ApplyTheme((Label)child);
                        break;
                    case "System.Windows.Forms.Panel":
                        ApplyTheme((Panel)child);
                        break;
                    case "System.Windows.Forms.DataGridView":
                        ApplyTheme((DataGridView)child);
                        break;
                    case "OutlookAddIn2010.Theme.RoundButton":
                        ApplyTheme((RoundButton)child);
                        break;
                    case "System.Windows.Forms.Button":
                        ApplyTheme((Button)child);
                        break;
                    default:
                        break;
                }

                Apply(child);
            }
        }
        
        /// <summary>
        /// Only controls already present in the form's tree are styled, so this must run after the
        /// form's controls are created.
        /// </summary>
        public static void UseTheme(Form form)
        {
            ApplyTheme(form);
            Apply(form);
        }
        
        /// <summary>
        /// Enabled buttons get white text on blue with a matching border; disabled ones get black
        /// text on white.
        /// </summary>
        private static void Button_EnabledChanged(object sender, EventArgs e)
        {
            Button button = (Button)sender;

            if (button.Enabled)
            {
                button.ForeColor = Color.FromArgb(255, 255, 255);
                button.BackColor = Color.FromArgb(110, 141, 196);
                button.FlatAppearance.BorderColor = Color.FromArgb(110, 141, 196);
            }
            else
            {
                button.ForeColor = Color.FromArgb(0, 0, 0);
                button.BackColor = Color.FromArgb(255, 255, 255);
                button.FlatAppearance.BorderColor = Color.White;
            }
        }

        /// <summary>
        /// Shows the hover image unless this tab holds "active".
        /// </summary>
        private static void TopButton_MouseMove(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            if (!((List<string>)button.Tag).Contains("active"))
            {
                button.BackgroundImage = Properties.Resources.top_hover;
            }
        }

        /// <summary>
        /// Restores the plain tab image unless this tab holds "active".
        /// </summary>
        private static void TopButton_MouseLeave(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            if (!((List<string>)button.Tag).Contains("active"))
            {
                button.BackgroundImage = Properties.Resources.top_2;
            }
        }

        /// <summary>
        /// Clicking the active tab does nothing. Otherwise the clicked tab gets "active" and the
        /// selected image, and every other tab has its Tag list cleared and gets the plain image.
        /// </summary>
        private static void TopButton_MouseClick(object sender, EventArgs e)
        {
            Button button = (Button)sender;

            if (((List<string>)button.Tag).Contains("active"))
            {
                return;
            }

            List<Button> tabButtons = new List<Button>();
            string[] ControlNames = new string[] { "LoginTypeButton", "OAuthLoginTypeButton" };
            // Only direct children of the clicked button's parent are searched, so both tab
            // buttons must share one container.
            foreach (Control c in button.Parent.Controls)
            {
                if (ControlNames.Contains(c.Name))
                {
                    tabButtons.Add((Button)c);
                }
            }

            foreach (Button tabButton in tabButtons)
            {
                if (tabButton.Name == button.Name)
                {
                    ((List<string>)tabButton.Tag).Add("active");
                    tabButton.BackgroundImage = Properties.Resources.top_1;
                }
                else
                {
                    ((List<string>)tabButton.Tag).Clear();
                    tabButton.BackgroundImage = Properties.Resources.top_2;
                }
            }
        }
    }
}
