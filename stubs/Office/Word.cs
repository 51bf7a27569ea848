// Stand-in for Microsoft.Office.Interop.Word, Word's interop assembly, which is not on these machines:
// only the members that the Word add-in calls, on the documents of Core.cs.
using System;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public class Document : OfficeDocument
    {
        /// <summary>
        /// The ref arguments are ignored and nothing is saved, whereas in Word a SaveChanges of
        /// wdSaveChanges saves the document before it closes.
        /// </summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            CloseDocument();
        }

        public void Reload()
        {
            ReloadDocument();
        }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert,
            ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format,
            ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection,
            ref object NoEncodingDialog, ref object XMLTransform)
        {
            return application.OpenDocument((string)FileName);
        }
    }

    public class Application : OfficeApplication<Document>
    {
        public Application()
        {
            Documents = new Documents(this);
        }

        public event Action DocumentChange;

        public Document ActiveDocument
        {
            get { return Active; }
        }

        public Documents Documents { get; private set; }

        protected override void OnActivate(Document document)
        {
            DocumentChange?.Invoke();
        }
    }
}
