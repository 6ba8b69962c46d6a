/*
 * Lets the user edit mail search criteria held in two dictionaries supplied by the caller: one
 * holds the header start and end dates, the other holds the advanced-search fields under
 * form-style keys. On Load the combo boxes get default indexes. InitFormData then copies the
 * stored values into the controls, and InitToolTip adds the date hints. The two toggle buttons and
 * Clear write their flags into the dictionary at once. Text, dates and attachment settings go back
 * only when SearchButton_Click runs, which then calls the caller's callback and closes. The
 * pickers' change handlers adjust each other to keep the date range within six months.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using OutlookAddIn2010.Class;
using OutlookAddIn2010.Langeuage;
using OutlookAddIn2010.Theme;
using OutlookAddIn2010.Properties;

namespace OutlookAddIn2010.Dialog
{
    /// <summary>
    /// Dialog for editing the advanced search criteria and the header date range kept in two
    /// caller-owned dictionaries.
    /// </summary>
    public class AdvancedSearchForm : Form
    {
        // 点击高级搜索回调
        Action searchCB;

        /// <summary>
        /// These keys are guaranteed present once the form loads. The three attachmentSize keys are
        /// not in this list. They are added only when a search runs with a size entered, and
        /// removed when it runs with the size box empty.
        /// </summary>
        private string[] sKey = {"_search[advancedSearch][sender]",
                                "_search[advancedSearch][recipient]",
                                "_search[advancedSearch][subject]",
                                "_search[advancedSearch][mailContent]",
                                "_search[advancedSearch][attachmentName]",
                                "_search[advancedSearch][attachmentFileName]",
                                "_search[advancedSearch][hasAttach]",
                                "_search[advancedSearch][hasImportant]"};
        
        // 头部内容
        private Dictionary<string, string> oContent;
        
        // 高级搜索表单内容
        private Dictionary<string, string> AdvancedContent;

        private IContainer components = null;
        private Label senderLabel;
        private Label recipientLabel;
        private Label subjectLabel;
        private Label mailContentLabel;
        private Label attachmentNameLabel;
        private Label attachmentSizeLabel;
        /// <summary>
        /// Each numbered panel wraps one borderless text box and supplies the white background and
        /// single border that the text box itself lacks.
        /// </summary>
        private Panel panel1;
        private TextBox senderTextBox;
        private Panel panel2;
        private TextBox recipientTextBox;
        private Panel panel3;
        private TextBox subjectTextBox;
        private Panel panel4;
        private TextBox mailContentTextBox;
        private Panel panel5;
        private TextBox attachmentNameTextBox;
        private Panel panel6;
        private TextBox attachmentSizeTextBox;
        /// <summary>
        /// Item order must match the index mapping used in both directions: 0 is attachment file
        /// name, 1 is attachment name.
        /// </summary>
        private ComboBox attachmentNameComboBox;
        /// <summary>
        /// Index 0 is stored as "&gt;" and index 1 as "&lt;". InitFormData maps those strings back
        /// to the same indexes.
        /// </summary>
        private ComboBox attachmentSizeThanComboBox;
        /// <summary>
        /// Index 0, 1 and 2 stand for "mb", "kb" and "bytes". The item order in the resources must
        /// stay in that sequence.
        /// </summary>
        private ComboBox attachmentSizeUnitComboBox;
        private Button searchButton;
        private Button ClearButton;
        private Button hasAttachButton;
        private Button hasImportantButton;
        private Label label1;
        private Label DateIconLabel;
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;
        /// <summary>
        /// Holds both date labels and both pickers, so the labels and pickers sit together inside
        /// this one container.
        /// </summary>
        private Panel DatePanel;
        private Label FDateLabel;
        private Label EndDateLabel;
        /// <summary>
        /// Shows the start picker's value as yyyy-MM-dd. It is rewritten on each ValueChanged, and
        /// clicking it forwards a key message to the picker.
        /// </summary>
        private Label StartDateLabel;

        /// <summary>
        /// Native call used only by the two date-label click handlers to pass a key message to a
        /// picker's window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        //窗体初始化
        public AdvancedSearchForm(Dictionary<string,string> content,Dictionary<string,string> advancedContent, Action searchCB)
        {
            LangeuageControl.InitLanguage();
            InitializeComponent();
            // The theme receives the form only after InitializeComponent has created all of its
            // child controls.
            AppTheme.UseTheme(this);
            // Only references are kept, and nothing is read yet. InitFormData reads both
            // dictionaries at Load, so the caller can still fill them between construction and
            // showing the form.
            this.oContent = content;
            this.AdvancedContent = advancedContent;
            // SearchButton_Click invokes this after both dictionaries have been updated.
            this.searchCB = searchCB;
        }
        /// <summary>
        /// Called from Load after the combo boxes get index 0, so any index set here overrides that
        /// default. A stored value that matches no case leaves the default in place.
        /// </summary>
        private void InitFormData()
        {
            // A null argument is replaced with a new empty dictionary.
            if (this.AdvancedContent == null)
            {
                // A replacement dictionary is private to the form, so edits made after a null
                // argument never reach the caller.
                this.AdvancedContent = new Dictionary<string, string>();
            }
            // Every key in sKey must exist, because the toggle handlers index the flag keys
            // directly and would throw on a missing key. Missing keys start as "", which the
            // toggles treat as false.
            if (this.AdvancedContent.Count != sKey.Length)
            {
                foreach (var s in sKey)
                {
                    // Only absent keys are added, so values already stored are kept.
                    if (!this.AdvancedContent.ContainsKey(s))
                    {
                        this.AdvancedContent.Add(s, "");
                    }
                }
            }
            // The stored dates must be "yyyy-MM-dd", the format SearchButton_Click writes. A
            // missing key or another format throws here. Setting the start first means that
            // setting the end afterwards can still move the start if the stored range is over six
            // months.
            string[] SD = oContent["headerStartDate"].Split('-');
            // Setting Value raises StartDatePicker_ValueChanged, which also writes the label. The
            // explicit label assignment covers the case where the value equals the picker's
            // current one and no event fires.
            this.StartDatePicker.Value = new DateTime(Int32.Parse(SD[0]),Int32.Parse(SD[1]),Int32.Parse(SD[2]));
            this.StartDateLabel.Text = oContent["headerStartDate"];

            string[] ED = oContent["headerEndDate"].Split('-');
            this.EndDatePicker.Value = new DateTime(Int32.Parse(ED[0]), Int32.Parse(ED[1]), Int32.Parse(ED[2]));
            this.EndDateLabel.Text = oContent["headerEndDate"];

            if (AdvancedContent.ContainsKey("_search[advancedSearch][sender]"))
            {
                this.senderTextBox.Text = this.AdvancedContent["_search[advancedSearch][sender]"];
            }
            if (AdvancedContent.ContainsKey("_search[advancedSearch][recipient]"))
            {
                this.recipientTextBox.Text = this.AdvancedContent["_search[advancedSearch][recipient]"];
            }
            if (AdvancedContent.ContainsKey("_search[advancedSearch][subject]"))
            {
                this.subjectTextBox.Text = this.AdvancedContent["_search[advancedSearch][subject]"];
            }
            if (AdvancedContent.ContainsKey("_search[advancedSearch][mailContent]"))
            {
                this.mailContentTextBox.Text = this.AdvancedContent["_search[advancedSearch][mailContent]"];
            }
            if (AdvancedContent.ContainsKey("_search[advancedSearch][attachmentName]")&& AdvancedContent["_search[advancedSearch][attachmentName]"].Trim()!="")
            {
                this.attachmentNameTextBox.Text = this.AdvancedContent["_search[advancedSearch][attachmentName]"];
                // Index 1 selects attachment name, matching the mapping SearchButton_Click uses
                // when writing back.
                this.attachmentNameComboBox.SelectedIndex = 1;
            }
            // This check runs after the attachmentName one, so if both keys hold text the
            // file-name text and index 0 win. SearchButton_Click always blanks one of the two, so
            // that only happens with data stored elsewhere.
            if (AdvancedContent.ContainsKey("_search[advancedSearch][attachmentFileName]")&& AdvancedContent["_search[advancedSearch][attachmentFileName]"].Trim() !="")
            {
                this.attachmentNameTextBox.Text = this.AdvancedContent["_search[advancedSearch][attachmentFileName]"];
                this.attachmentNameComboBox.SelectedIndex = 0;
            }
            // The size keys exist only after an earlier search with a size entered. Without them
            // the size box stays empty and both size combos keep their Load defaults.
            if (AdvancedContent.ContainsKey("_search[advancedSearch][attachmentSize][size]"))
            {
                this.attachmentSizeTextBox.Text = this.AdvancedContent["_search[advancedSearch][attachmentSize][size]"];
            }
            if (AdvancedContent.ContainsKey("_search[advancedSearch][attachmentSize][than]")) 
            {
                // Any stored value other than ">" or "<" leaves the comparison at index 0.
                if (this.AdvancedContent["_search[advancedSearch][attachmentSize][than]"] == ">")
                {
                    this.attachmentSizeThanComboBox.SelectedIndex = 0;
                }
                else if (this.AdvancedContent["_search[advancedSearch][attachmentSize][than]"] == "<")
                {
                    this.attachmentSizeThanComboBox.SelectedIndex = 1;
                }
            }
            if (AdvancedContent.ContainsKey("_search[advancedSearch][attachmentSize][unit]"))
            {
                switch (AdvancedContent["_search[advancedSearch][attachmentSize][unit]"])
                {
                    // An unknown unit string matches no case and leaves index 0, which is "mb".
                    case "mb":
                        this.attachmentSizeUnitComboBox.SelectedIndex = 0;
                        break;
                    case "kb":
                        this.attachmentSizeUnitComboBox.SelectedIndex = 1;
                        break;
                    case "bytes":
                        this.attachmentSizeUnitComboBox.SelectedIndex = 2;
                        break;
                }
            }
            // Only "true" changes the style. Any other value leaves the button's designer style.
            if(AdvancedContent.ContainsKey("_search[advancedSearch][hasAttach]")&& AdvancedContent["_search[advancedSearch][hasAttach]"] == "true")
            {
                SetBtnStyle_True(this.hasAttachButton);
            }
            if (AdvancedContent.ContainsKey("_search[advancedSearch][hasImportant]") && AdvancedContent["_search[advancedSearch][hasImportant]"] == "true")
            {
                SetBtnStyle_True(this.hasImportantButton);
            }
        }

        /// <summary>
        /// Delete and the arrow keys raise no KeyPress character, so they still work. Control
        /// characters from Ctrl shortcuts fall below '0' and are rejected like letters.
        /// </summary>
        private void AttachmentSizeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 只允许输入整数
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Writes straight into the dictionaries the caller passed in, then invokes the callback,
        /// then closes. The callback therefore sees the new criteria, and the caller's dictionaries
        /// change even though nothing is returned.
        /// </summary>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            //获取表单内容

            AdvancedContent["_search[advancedSearch][sender]"] = senderTextBox.Text;

            AdvancedContent["_search[advancedSearch][recipient]"] = recipientTextBox.Text;

            AdvancedContent["_search[advancedSearch][subject]"] = subjectTextBox.Text;

            AdvancedContent["_search[advancedSearch][mailContent]"] = mailContentTextBox.Text;

            // Only the date part is stored, so the time of day held by the picker is dropped.
            oContent["headerStartDate"] = StartDatePicker.Value.ToString("yyyy-MM-dd");
            oContent["headerEndDate"] = EndDatePicker.Value.ToString("yyyy-MM-dd");
            // Index 0 means file name and index 1 means attachment name. InitFormData relies on
            // the same mapping.
            if (attachmentNameComboBox.SelectedIndex == 0)
            {
                // 附件文件名
                AdvancedContent["_search[advancedSearch][attachmentFileName]"] = attachmentNameTextBox.Text;
                // Both keys stay present, and at most one holds text, so the search receives a
                // single attachment-name criterion.
                AdvancedContent["_search[advancedSearch][attachmentName]"] = "";
            }
            else
            {
                //附件名
                AdvancedContent["_search[advancedSearch][attachmentName]"] = attachmentNameTextBox.Text;
                AdvancedContent["_search[advancedSearch][attachmentFileName]"] = "";
            }
            // When the size box is empty, the size keys are removed, so no size criterion is sent.
            if (attachmentSizeTextBox.Text != "")
            {
                if (!AdvancedContent.ContainsKey("_search[advancedSearch][attachmentSize][size]"))
                {
                    AdvancedContent.Add("_search[advancedSearch][attachmentSize][size]", "");
                }
                if (!AdvancedContent.ContainsKey("_search[advancedSearch][attachmentSize][than]"))
                {
                    AdvancedContent.Add("_search[advancedSearch][attachmentSize][than]", "");
                }
                if (!AdvancedContent.ContainsKey("_search[advancedSearch][attachmentSize][unit]"))
                {
                    AdvancedContent.Add("_search[advancedSearch][attachmentSize][unit]", "");
                }
                // The digits typed are stored as they are, with no parsing. For example, "250"
                // with comparison index 1 and unit index 1 gives size "250", than "<" and unit
                // "kb".
                AdvancedContent["_search[advancedSearch][attachmentSize][size]"] = attachmentSizeTextBox.Text;
                //大小阈值
                if (attachmentSizeThanComboBox.SelectedIndex == 0)
                {
                    AdvancedContent["_search[advancedSearch][attachmentSize][than]"] = ">";
                }
                else
                {
                    AdvancedContent["_search[advancedSearch][attachmentSize][than]"] = "<";
                }
                //附件大小的单位
                switch (attachmentSizeUnitComboBox.SelectedIndex)
                {
                    case 0:
                        AdvancedContent["_search[advancedSearch][attachmentSize][unit]"] = "mb";
                        break;
                    case 1:
                        AdvancedContent["_search[advancedSearch][attachmentSize][unit]"] = "kb";
                        break;
                    case 2:
                        AdvancedContent["_search[advancedSearch][attachmentSize][unit]"] = "bytes";
                        break;
                    default:
                        // Reached only if no unit is selected (index -1). Load sets index 0, so
                        // the fallback stores the same "mb" as the first item.
                        AdvancedContent["_search[advancedSearch][attachmentSize][unit]"] = "mb";
                        break;
                }
            }
            else
            {
                // Removing a key that is absent just returns false, so this branch is harmless
                // when no size was ever set.
                AdvancedContent.Remove("_search[advancedSearch][attachmentSize][size]");
                AdvancedContent.Remove("_search[advancedSearch][attachmentSize][than]");
                AdvancedContent.Remove("_search[advancedSearch][attachmentSize][unit]");
            }
            
            //请求刷新列表
            searchCB.Invoke();
            //关闭窗体
            this.Close();
        }


        //设置按钮样式
        private void SetBtnStyle_False(Button btn)
        {
            // The foreground matches the on style, so only the background tells the two states
            // apart.
            btn.ForeColor = Color.FromArgb(255, 255, 255);
            btn.BackColor = Color.FromArgb(110, 141, 196);
        }

        private void SetBtnStyle_True(Button btn)
        {
            btn.ForeColor = Color.FromArgb(255, 255, 255);
            // The darker background marks a toggle that is on. SetBtnStyle_False restores the
            // lighter one.
            btn.BackColor = Color.FromArgb(71, 122, 173);
        }

        private void AdvancedSearch_KeyUp(object sender, KeyEventArgs e)
        {

        }

        //清空数据
        private void ClearButton_Click(object sender, EventArgs e)
        {
            // Only the text boxes and flags are reset. The attachment combos and the two dates
            // keep their current selections.
            senderTextBox.Text = "";
            recipientTextBox.Text = "";
            subjectTextBox.Text = "";
            mailContentTextBox.Text = "";
            attachmentNameTextBox.Text = "";
            attachmentSizeTextBox.Text = "";
            if (AdvancedContent != null)
            {
                // The flags are written to the dictionary at once, but the cleared text boxes
                // reach it only when Search is clicked. Closing the form without searching keeps
                // the old texts and the cleared flags.
                AdvancedContent["_search[advancedSearch][hasImportant]"] = "false";
                AdvancedContent["_search[advancedSearch][hasAttach]"] = "false";
            }
            SetBtnStyle_False(hasImportantButton);
            SetBtnStyle_False(hasAttachButton);
        }

        /// <summary>
        /// Any stored value other than "false" or "" turns the flag off. For example, "true"
        /// becomes "false" and the button gets the lighter style.
        /// </summary>
        private void HasAttachButton_Click(object sender, EventArgs e)
        {
            // "" counts as off, matching the placeholder InitFormData adds.
            if(AdvancedContent["_search[advancedSearch][hasAttach]"] == "false" || AdvancedContent["_search[advancedSearch][hasAttach]"] == "")
            {
                AdvancedContent["_search[advancedSearch][hasAttach]"] = "true";
                SetBtnStyle_True(hasAttachButton);
            }
            else
            {
                AdvancedContent["_search[advancedSearch][hasAttach]"] = "false";
                SetBtnStyle_False(hasAttachButton);
            }
        }

        private void HasImportantButton_Click(object sender, EventArgs e)
        {
            // Same toggle rule as HasAttachButton_Click, applied to the hasImportant key and
            // button.
            if (AdvancedContent["_search[advancedSearch][hasImportant]"] == "false" || AdvancedContent["_search[advancedSearch][hasImportant]"] == "")
            {
                AdvancedContent["_search[advancedSearch][hasImportant]"] = "true";
                SetBtnStyle_True(hasImportantButton);
            }
            else
            {
                AdvancedContent["_search[advancedSearch][hasImportant]"] = "false";
                SetBtnStyle_False(hasImportantButton);
            }
        }

        private void InitToolTip()
        {
            // Delays are in milliseconds, so a tip stays up for 30 seconds and appears after a
            // quarter second. ShowAlways lets tips show even when the form is not active.
            ToolTip dateTimeTips = new ToolTip()
            {
                AutoPopDelay = 30000,
                InitialDelay = 250,
                ReshowDelay = 250,
                ShowAlways = true
            };
            dateTimeTips.SetToolTip(this.DateIconLabel, Lang.MailProcessingTime);
            // The tooltips show the account's configured range as a number. The pickers themselves
            // apply the fixed six-month limit in their ValueChanged handlers.
            int DateRange = UsersControl.GetInstance().GetActiveAcc().SearchDateRange;
            //添加选择时间范围提示
            dateTimeTips.SetToolTip(this.StartDateLabel, Lang.StartDate + "\n" + string.Format(Lang.MaxSearchDateRange, DateRange));

            dateTimeTips.SetToolTip(this.EndDateLabel, Lang.EndDate + "\n" + string.Format(Lang.MaxSearchDateRange, DateRange));
        }

        private void AdvancedSearchForm_Load(object sender, EventArgs e)
        {
            //状态下拉框默认选择第一项
            attachmentNameComboBox.SelectedIndex = 0;
            attachmentSizeThanComboBox.SelectedIndex = 0;
            attachmentSizeUnitComboBox.SelectedIndex = 0;
            // Must follow the default indexes so stored values override them. Setting the picker
            // values here also raises their ValueChanged handlers, which fill the date labels.
            this.InitFormData();
            this.InitToolTip();
        }

        private void StartDateLabel_Click(object sender, EventArgs e)
        {
            // Clicking the date label forwards a message straight to the picker's window handle,
            // so the label text acts as the way into the picker. Reading Handle creates the
            // picker's window if it doesn't exist yet.
            SendMessage(this.StartDatePicker.Handle, 0x0104, (IntPtr)Keys.Down, IntPtr.Zero);
        }

        private void EndDateLabel_Click(object sender, EventArgs e)
        {
            SendMessage(this.EndDatePicker.Handle, 0x0104, (IntPtr)Keys.Down, IntPtr.Zero); 

        }

        /// <summary>
        /// Keeps the range at most six months. If the end minus six months falls after the start,
        /// the end is pulled back to start plus six months. AddMonths clamps to the last day of a
        /// shorter month, so a start on the 31st can give an end on the 28th, 29th or 30th. The
        /// test is the end-side one, so a start that the end handler set is never out of range.
        /// </summary>
        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            // The label mirrors the picker on each change, including changes made by
            // EndDatePicker_ValueChanged.
            this.StartDateLabel.Text = this.StartDatePicker.Value.ToString("yyyy-MM-dd");
            var latestEnd = this.StartDatePicker.Value.AddMonths(6);
            // Example: start moved to the 1st of month M while the end is the 15th of month M+7.
            // The end minus six months is the 15th of M+1, which is later than the start, so the
            // end becomes the 1st of M+7.
            if (this.EndDatePicker.Value.AddMonths(-6).CompareTo(this.StartDatePicker.Value) > 0)
            {
                // This assignment raises EndDatePicker_ValueChanged. There the end minus six
                // months is never later than the new start, so the two handlers don't keep
                // resetting each other.
                this.EndDatePicker.Value = latestEnd;
            }
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            this.EndDateLabel.Text = this.EndDatePicker.Value.ToString("yyyy-MM-dd");
            // The end-side rule mirrors the start-side one. Moving the end more than six months
            // past the start drags the start forward to the end minus six months.
            var earliestStart = this.EndDatePicker.Value.AddMonths(-6);
            // Example: end moved to the 20th of month M+8 while the start is the 1st of M. The
            // earliest start is the 20th of M+2, so the start moves there. The start handler then
            // finds the end minus six months equal to the start, not later, and leaves the end
            // alone.
            if (earliestStart.CompareTo(this.StartDatePicker.Value) > 0)
            {
                this.StartDatePicker.Value = earliestStart;
            }
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form releases
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Text, position and size come from the form's resources through
        /// ApplyResources. Combo items are resource strings whose order must match the index
        /// mappings used in InitFormData and SearchButton_Click. Event handlers are wired here, and
        /// layout is suspended so that all controls are laid out once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdvancedSearchForm));
            this.senderLabel = new Label();
            this.recipientLabel = new Label();
            this.subjectLabel = new Label();
            this.mailContentLabel = new Label();
            this.attachmentNameLabel = new Label();
            this.attachmentSizeLabel = new Label();
            this.panel1 = new Panel();
            this.senderTextBox = new TextBox();
            this.panel2 = new Panel();
            this.recipientTextBox = new TextBox();
            this.panel3 = new Panel();
            this.subjectTextBox = new TextBox();
            this.panel4 = new Panel();
            this.mailContentTextBox = new TextBox();
            this.panel5 = new Panel();
            this.attachmentNameTextBox = new TextBox();
            this.panel6 = new Panel();
            this.attachmentSizeTextBox = new TextBox();
            this.attachmentNameComboBox = new ComboBox();
            this.attachmentSizeThanComboBox = new ComboBox();
            this.attachmentSizeUnitComboBox = new ComboBox();
            this.searchButton = new Button();
            this.ClearButton = new Button();
            this.hasAttachButton = new Button();
            this.hasImportantButton = new Button();
            this.label1 = new Label();
            this.DateIconLabel = new Label();
            this.StartDatePicker = new DateTimePicker();
            this.EndDatePicker = new DateTimePicker();
            this.DatePanel = new Panel();
            this.FDateLabel = new Label();
            this.EndDateLabel = new Label();
            this.StartDateLabel = new Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.DatePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // senderLabel
            // 
            resources.ApplyResources(this.senderLabel, "senderLabel");
            this.senderLabel.Name = "senderLabel";
            // 
            // recipientLabel
            // 
            resources.ApplyResources(this.recipientLabel, "recipientLabel");
            this.recipientLabel.Name = "recipientLabel";
            // 
            // subjectLabel
            // 
            resources.ApplyResources(this.subjectLabel, "subjectLabel");
            this.subjectLabel.Name = "subjectLabel";
            // 
            // mailContentLabel
            // 
            resources.ApplyResources(this.mailContentLabel, "mailContentLabel");
            this.mailContentLabel.Name = "mailContentLabel";
            // 
            // attachmentNameLabel
            // 
            resources.ApplyResources(this.attachmentNameLabel, "attachmentNameLabel");
            this.attachmentNameLabel.Name = "attachmentNameLabel";
            // 
            // attachmentSizeLabel
            // 
            resources.ApplyResources(this.attachmentSizeLabel, "attachmentSizeLabel");
            this.attachmentSizeLabel.Name = "attachmentSizeLabel";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.senderTextBox);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // senderTextBox
            // 
            resources.ApplyResources(this.senderTextBox, "senderTextBox");
            this.senderTextBox.BorderStyle = BorderStyle.None;
            this.senderTextBox.Name = "senderTextBox";
            this.senderTextBox.KeyUp += new KeyEventHandler(this.AdvancedSearch_KeyUp);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.White;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.recipientTextBox);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // recipientTextBox
            // 
            resources.ApplyResources(this.recipientTextBox, "recipientTextBox");
            this.recipientTextBox.BorderStyle = BorderStyle.None;
            this.recipientTextBox.Name = "recipientTextBox";
            this.recipientTextBox.KeyUp += new KeyEventHandler(this.AdvancedSearch_KeyUp);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.subjectTextBox);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // subjectTextBox
            // 
            resources.ApplyResources(this.subjectTextBox, "subjectTextBox");
            this.subjectTextBox.BorderStyle = BorderStyle.None;
            this.subjectTextBox.Name = "subjectTextBox";
            this.subjectTextBox.KeyUp += new KeyEventHandler(this.AdvancedSearch_KeyUp);
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.White;
            this.panel4.BorderStyle = BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.mailContentTextBox);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // mailContentTextBox
            // 
            resources.ApplyResources(this.mailContentTextBox, "mailContentTextBox");
            this.mailContentTextBox.BorderStyle = BorderStyle.None;
            this.mailContentTextBox.Name = "mailContentTextBox";
            this.mailContentTextBox.KeyUp += new KeyEventHandler(this.AdvancedSearch_KeyUp);
            // 
            // panel5
            // 
            this.panel5.BackColor = Color.White;
            this.panel5.BorderStyle = BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.attachmentNameTextBox);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // attachmentNameTextBox
            // 
            resources.ApplyResources(this.attachmentNameTextBox, "attachmentNameTextBox");
            this.attachmentNameTextBox.BorderStyle = BorderStyle.None;
            this.attachmentNameTextBox.Name = "attachmentNameTextBox";
            this.attachmentNameTextBox.KeyUp += new KeyEventHandler(this.AdvancedSearch_KeyUp);
            // 
            // panel6
            // 
            this.panel6.BackColor = Color.White;
            this.panel6.BorderStyle = BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.attachmentSizeTextBox);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // attachmentSizeTextBox
            // 
            resources.ApplyResources(this.attachmentSizeTextBox, "attachmentSizeTextBox");
            this.attachmentSizeTextBox.BorderStyle = BorderStyle.None;
            this.attachmentSizeTextBox.Name = "attachmentSizeTextBox";
            this.attachmentSizeTextBox.KeyPress += new KeyPressEventHandler(this.AttachmentSizeTextBox_KeyPress);
            this.attachmentSizeTextBox.KeyUp += new KeyEventHandler(this.AdvancedSearch_KeyUp);
            // 
            // attachmentNameComboBox
            // 
            this.attachmentNameComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.attachmentNameComboBox, "attachmentNameComboBox");
            this.attachmentNameComboBox.FormattingEnabled = true;
            this.attachmentNameComboBox.Items.AddRange(new object[] {
            resources.GetString("attachmentNameComboBox.Items"),
            resources.GetString("attachmentNameComboBox.Items1")});
            this.attachmentNameComboBox.Name = "attachmentNameComboBox";
            // 
            // attachmentSizeThanComboBox
            // 
            this.attachmentSizeThanComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.attachmentSizeThanComboBox, "attachmentSizeThanComboBox");
            this.attachmentSizeThanComboBox.FormattingEnabled = true;
            this.attachmentSizeThanComboBox.Items.AddRange(new object[] {
            resources.GetString("attachmentSizeThanComboBox.Items"),
            resources.GetString("attachmentSizeThanComboBox.Items1")});
            this.attachmentSizeThanComboBox.Name = "attachmentSizeThanComboBox";
            // 
            // attachmentSizeUnitComboBox
            // 
            this.attachmentSizeUnitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.attachmentSizeUnitComboBox, "attachmentSizeUnitComboBox");
            this.attachmentSizeUnitComboBox.FormattingEnabled = true;
            this.attachmentSizeUnitComboBox.Items.AddRange(new object[] {
            resources.GetString("attachmentSizeUnitComboBox.Items"),
            resources.GetString("attachmentSizeUnitComboBox.Items1"),
            resources.GetString("attachmentSizeUnitComboBox.Items2")});
            this.attachmentSizeUnitComboBox.Name = "attachmentSizeUnitComboBox";
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Name = "searchButton";
            this.searchButton.Click += new EventHandler(this.SearchButton_Click);
            // 
            // ClearButton
            // 
            resources.ApplyResources(this.ClearButton, "ClearButton");
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Click += new EventHandler(this.ClearButton_Click);
            // 
            // hasAttachButton
            // 
            resources.ApplyResources(this.hasAttachButton, "hasAttachButton");
            this.hasAttachButton.Name = "hasAttachButton";
            this.hasAttachButton.Click += new EventHandler(this.HasAttachButton_Click);
            // 
            // hasImportantButton
            // 
            resources.ApplyResources(this.hasImportantButton, "hasImportantButton");
            this.hasImportantButton.Name = "hasImportantButton";
            this.hasImportantButton.Click += new EventHandler(this.HasImportantButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DateIconLabel
            // 
            this.DateIconLabel.Image = Resources.calendar_o_disabled;
            resources.ApplyResources(this.DateIconLabel, "DateIconLabel");
            this.DateIconLabel.Name = "DateIconLabel";
            // 
            // StartDatePicker
            // 
            resources.ApplyResources(this.StartDatePicker, "StartDatePicker");
            this.StartDatePicker.Format = DateTimePickerFormat.Custom;
            this.StartDatePicker.Name = "StartDatePicker";
            this.StartDatePicker.ValueChanged += new EventHandler(this.StartDatePicker_ValueChanged);
            // 
            // EndDatePicker
            // 
            resources.ApplyResources(this.EndDatePicker, "EndDatePicker");
            this.EndDatePicker.Format = DateTimePickerFormat.Custom;
            this.EndDatePicker.Name = "EndDatePicker";
            this.EndDatePicker.ValueChanged += new EventHandler(this.EndDatePicker_ValueChanged);
            // 
            // DatePanel
            // 
            this.DatePanel.Controls.Add(this.FDateLabel);
            this.DatePanel.Controls.Add(this.EndDateLabel);
            this.DatePanel.Controls.Add(this.StartDateLabel);
            this.DatePanel.Controls.Add(this.StartDatePicker);
            this.DatePanel.Controls.Add(this.EndDatePicker);
            resources.ApplyResources(this.DatePanel, "DatePanel");
            this.DatePanel.Name = "DatePanel";
            // 
            // FDateLabel
            // 
            resources.ApplyResources(this.FDateLabel, "FDateLabel");
            this.FDateLabel.Name = "FDateLabel";
            // 
            // EndDateLabel
            // 
            this.EndDateLabel.BackColor = Color.White;
            this.EndDateLabel.Cursor = Cursors.Hand;
            resources.ApplyResources(this.EndDateLabel, "EndDateLabel");
            this.EndDateLabel.Name = "EndDateLabel";
            this.EndDateLabel.Click += new EventHandler(this.EndDateLabel_Click);
            // 
            // StartDateLabel
            // 
            this.StartDateLabel.BackColor = Color.White;
            this.StartDateLabel.Cursor = Cursors.Hand;
            resources.ApplyResources(this.StartDateLabel, "StartDateLabel");
            this.StartDateLabel.Name = "StartDateLabel";
            this.StartDateLabel.Click += new EventHandler(this.StartDateLabel_Click);
            // 
            // AdvancedSearchForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.DatePanel);
            this.Controls.Add(this.DateIconLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.hasImportantButton);
            this.Controls.Add(this.hasAttachButton);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.attachmentSizeUnitComboBox);
            this.Controls.Add(this.attachmentSizeThanComboBox);
            this.Controls.Add(this.attachmentNameComboBox);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.attachmentSizeLabel);
            this.Controls.Add(this.attachmentNameLabel);
            this.Controls.Add(this.mailContentLabel);
            this.Controls.Add(this.subjectLabel);
            this.Controls.Add(this.recipientLabel);
            this.Controls.Add(this.senderLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedSearchForm";
            this.Load += new EventHandler(this.AdvancedSearchForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.DatePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
