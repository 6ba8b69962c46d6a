using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System;
using Microsoft.Office.Tools.Outlook;

namespace OutlookAddIn2010
{
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
    internal sealed partial class Globals
    {
        
        private Globals()
        {
        }

        internal static global::OutlookAddIn2010.ThisAddIn ThisAddIn
        {
            get
            {
                return global::OutlookAddIn2010.Globals._ThisAddIn;
            }
            set
            {
                if ((global::OutlookAddIn2010.Globals._ThisAddIn == null))
                {
                    global::OutlookAddIn2010.Globals._ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        /// <summary>
        /// 直接存取 Factory 物件。
        /// </summary>
        internal static Microsoft.Office.Tools.Outlook.Factory Factory
        {
            get
            {
                return global::OutlookAddIn2010.Globals._factory;
            }
            set
            {
                if ((global::OutlookAddIn2010.Globals._factory == null))
                {
                    global::OutlookAddIn2010.Globals._factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if ((global::OutlookAddIn2010.Globals._ThisRibbonCollection == null))
                {
                    global::OutlookAddIn2010.Globals._ThisRibbonCollection = new global::OutlookAddIn2010.ThisRibbonCollection(global::OutlookAddIn2010.Globals.Factory.GetRibbonFactory());
                }
                return global::OutlookAddIn2010.Globals._ThisRibbonCollection;
            }
        }

        private static Microsoft.Office.Tools.Outlook.Factory _factory;

        private static ThisFormRegionCollection _ThisFormRegionCollection;

        internal static ThisFormRegionCollection FormRegions
        {
            get
            {
                if ((global::OutlookAddIn2010.Globals._ThisFormRegionCollection == null))
                {
                    global::OutlookAddIn2010.Globals._ThisFormRegionCollection = new global::OutlookAddIn2010.ThisFormRegionCollection(global::OutlookAddIn2010.Globals.ThisAddIn.GetFormRegions());
                }
                return global::OutlookAddIn2010.Globals._ThisFormRegionCollection;
            }
        }
    }


    /// <summary>
    /// 為每個表單基底類別提供特定強型別包裝函式。
    /// </summary>
    [DebuggerNonUserCode()]
    internal sealed class ThisFormRegionCollection : FormRegionCollectionBase
    {
        public ThisFormRegionCollection(System.Collections.Generic.IList<Microsoft.Office.Tools.Outlook.IFormRegion> list) : base(list)
        {
        }
        
        internal OutlookAddIn2010.WindowFormRegionCollection this[Microsoft.Office.Interop.Outlook.Explorer explorer]
        {
            get
            {
                return ((OutlookAddIn2010.WindowFormRegionCollection)(Globals.ThisAddIn.GetFormRegions(explorer, typeof(OutlookAddIn2010.WindowFormRegionCollection))));
            }
        }
        
        internal OutlookAddIn2010.WindowFormRegionCollection this[Microsoft.Office.Interop.Outlook.Inspector inspector]
        {
            get
            {
                return ((OutlookAddIn2010.WindowFormRegionCollection)(Globals.ThisAddIn.GetFormRegions(inspector, typeof(OutlookAddIn2010.WindowFormRegionCollection))));
            }
        }
    }

    /// <summary>
    /// 為每個表單基底類別提供特定強型別包裝函式。
    /// </summary>
    [DebuggerNonUserCode()]
    internal sealed class WindowFormRegionCollection : FormRegionCollectionBase
    {
        public WindowFormRegionCollection(System.Collections.Generic.IList<Microsoft.Office.Tools.Outlook.IFormRegion> list) : base(list)
        {
        }
    }
}
