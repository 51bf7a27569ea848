using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelSVN
{
    /// <summary>
    /// The add-in's start: Excel creates it with its Application and loads the ribbon it creates.
    /// </summary>
    public class ThisAddIn
    {
        internal Excel.Application Application;

        public ThisAddIn(Excel.Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
        }

        public OfficeRibbon CreateRibbonObjects()
        {
            return new SvnRibbon();
        }
    }

    internal static class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }
    }
}
