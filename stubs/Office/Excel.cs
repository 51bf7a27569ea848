// Stand-in for Microsoft.Office.Interop.Excel, Excel's interop assembly, which is not on these machines:
// only the members that the Excel add-in calls, on the documents of Core.cs.
using System;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook : OfficeDocument
    {
        /// <summary>
        /// All three arguments are ignored and nothing is saved, whereas in Excel a SaveChanges of
        /// true saves the workbook before closing.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            CloseDocument();
        }

        public void ReloadAs(MsoEncoding Encoding)
        {
            ReloadDocument();
        }
    }

    public class Workbooks
    {
        private readonly Application application;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
            object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            return application.OpenDocument(Filename);
        }
    }

    public class Application : OfficeApplication<Workbook>
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public event Action<Workbook> WorkbookActivate;

        public Workbook ActiveWorkbook
        {
            get { return Active; }
        }

        public Workbooks Workbooks { get; private set; }

        protected override void OnActivate(Workbook document)
        {
            WorkbookActivate?.Invoke(document);
        }
    }
}
