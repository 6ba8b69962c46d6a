// Stand-in for Outlook loading the add-in: it does Outlook's part and no more. It creates the
// add-in, asks it for its ribbon, builds the Explorer's group and buttons from the ribbon XML,
// reads their label, image, super tip and visibility through the callbacks that the XML names,
// calls onLoad with an IRibbonUI, and calls onAction when a button is clicked.
using Microsoft.Office.Core;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace OutlookHost
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            var outlook = new Microsoft.Office.Interop.Outlook.Application();
            var addIn = new OutlookAddIn2010.ThisAddIn(new Microsoft.Office.Tools.Outlook.Factory(), outlook);
            var ribbon = (IRibbonExtensibility)addIn.RequestService(typeof(IRibbonExtensibility).GUID);
            var window = new Form { Text = "Outlook", Size = new Size(800, 500) };
            var ui = new RibbonUI(ribbon, XDocument.Parse(ribbon.GetCustomUI("Microsoft.Outlook.Explorer")), window);
            ui.Invalidate();
            Call(ribbon, ui.Xml.Root.Attribute("onLoad")?.Value, ui);
            Application.Run(window);
        }

        internal static object Call(object ribbon, string callback, object argument)
        {
            return callback == null ? null : ribbon.GetType().GetMethod(callback).Invoke(ribbon, new[] { argument });
        }
    }

    class Control : IRibbonControl
    {
        public string Id { get; set; }
    }

    /// <summary>The ribbon as Outlook shows it: one box per group, one large button per button.</summary>
    class RibbonUI : IRibbonUI
    {
        private readonly object ribbon;
        private readonly Form window;
        internal readonly XDocument Xml;

        public RibbonUI(object ribbon, XDocument xml, Form window)
        {
            this.ribbon = ribbon;
            this.window = window;
            Xml = xml;
        }

        public void Invalidate()
        {
            window.Controls.Clear();
            var tips = new ToolTip();
            var left = 8;
            foreach (var group in Xml.Descendants().Where(e => e.Name.LocalName == "group"))
            {
                var id = new Control { Id = (string)group.Attribute("id") };
                var box = new GroupBox { Text = (string)group.Attribute("label"), Location = new Point(left, 8), Size = new Size(120, 110), Name = id.Id };
                box.Visible = (bool?)Program.Call(ribbon, (string)group.Attribute("getVisible"), id) ?? true;
                foreach (var b in group.Elements().Where(e => e.Name.LocalName == "button"))
                {
                    var control = new Control { Id = (string)b.Attribute("id") };
                    var button = new Button
                    {
                        Name = control.Id,
                        Text = (string)Program.Call(ribbon, (string)b.Attribute("getLabel"), control) ?? (string)b.Attribute("label"),
                        Image = (Image)Program.Call(ribbon, (string)b.Attribute("getImage"), control),
                        TextImageRelation = TextImageRelation.ImageAboveText,
                        Location = new Point(10, 20),
                        Size = new Size(100, 80),
                    };
                    tips.SetToolTip(button, (string)Program.Call(ribbon, (string)b.Attribute("getSupertip"), control));
                    var onAction = (string)b.Attribute("onAction");
                    button.Click += (s, e) => Program.Call(ribbon, onAction, control);
                    box.Controls.Add(button);
                }
                window.Controls.Add(box);
                left += box.Width + 8;
            }
        }
    }
}
