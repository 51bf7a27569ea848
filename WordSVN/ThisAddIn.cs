using Microsoft.Office.Tools.Ribbon;
using Word = Microsoft.Office.Interop.Word;

namespace WordSVN
{
    /// <summary>
    /// The add-in's start: Word creates it with its Application and loads the ribbon it creates.
    /// </summary>
    public class ThisAddIn
    {
        internal Word.Application Application;

        public ThisAddIn(Word.Application application)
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
