// Stand-in for Microsoft.Office.Core, part of Office, which is not on these machines: the enums that
// the add-ins use, and what the stand-ins of Excel and Word share: a document is the text of a file,
// and an application keeps the open documents, the last one activated being the active one.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular, RibbonControlSizeLarge }

    public enum MsoEncoding { msoEncodingAutoDetect }

    public class OfficeDocument
    {
        private string text;
        internal Action Closed;
        internal Action Reloaded;

        public string FullName { get; internal set; }

        public bool Saved { get; private set; }

        /// <summary>Changing the text, as a person does, leaves the document unsaved.</summary>
        public string Text
        {
            get { return text; }
            set { text = value; Saved = false; }
        }

        public void Save()
        {
            File.WriteAllText(FullName, text);
            Saved = true;
        }

        internal void Read()
        {
            text = File.ReadAllText(FullName);
            Saved = true;
        }

        protected void CloseDocument()
        {
            Closed();
        }

        protected void ReloadDocument()
        {
            Read();
            Reloaded();
        }
    }

    public abstract class OfficeApplication<T> where T : OfficeDocument, new()
    {
        private readonly List<T> documents = new List<T>();

        protected T Active
        {
            get { return documents.Count == 0 ? null : documents[documents.Count - 1]; }
        }

        protected abstract void OnActivate(T document);

        /// <summary>Reads the file, or only activates it when it is open already.</summary>
        internal T OpenDocument(string fileName)
        {
            string path = Path.GetFullPath(fileName);
            T document = documents.Find(d => d.FullName == path);
            if (document == null)
            {
                document = new T { FullName = path };
                document.Read();
                document.Closed = () => documents.Remove(document);
                document.Reloaded = () => OnActivate(document);
            }

            documents.Remove(document);
            documents.Add(document);
            OnActivate(document);
            return document;
        }
    }
}
