using Microsoft.Office.Core;
using Microsoft.Office.Tools.Outlook;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace OutlookAddIn2010
{
    /// <summary>
    /// The class Outlook creates when it loads the add-in. It hands Outlook the ribbon.
    /// </summary>
    public sealed partial class ThisAddIn : OutlookAddInBase
    {
        /// <summary>
        /// The Outlook the add-in is loaded into.
        /// </summary>
        internal Microsoft.Office.Interop.Outlook.Application Application;

        public ThisAddIn(Factory factory, Microsoft.Office.Interop.Outlook.Application application)
        {
            Globals.Factory = factory;
            Globals.ThisAddIn = this;
            Application = application;
        }

        /// <summary>
        /// The company of the add-in's assembly. It names the user data folder and fills the
        /// ribbon's $COMPANY.
        /// </summary>
        internal string Company => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCompanyAttribute>().Company;

        protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new Ribbon();
        }

        /// <summary>
        /// The add-in has no form regions.
        /// </summary>
        internal IList<IFormRegion> GetFormRegions()
        {
            return new List<IFormRegion>();
        }

        internal object GetFormRegions(object window, Type type)
        {
            return Activator.CreateInstance(type, GetFormRegions());
        }
    }

    internal sealed partial class Globals
    {
        private static ThisAddIn _ThisAddIn;

        private static ThisRibbonCollection _ThisRibbonCollection;
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : base(factory)
        {
        }
    }
}
