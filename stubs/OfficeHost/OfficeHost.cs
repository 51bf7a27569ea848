// An example host, since neither Excel nor Word runs here: it does their part in starting an add-in and
// no more. It creates the Application stand-in, the add-in's ThisAddIn and its ribbon, raises Load, and
// then passes on what a person does, one command a line:
// open PATH, edit TEXT, save, type NAME TEXT, click NAME, show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeHost
{
    public class Host
    {
        private readonly OfficeRibbon ribbon;
        private readonly Func<OfficeDocument> activeDocument;
        private readonly Action<string> open;

        /// <param name="program">excel or word</param>
        public Host(string program)
        {
            object missing = Missing.Value;
            if (program == "excel")
            {
                var excel = new Excel.Application();
                ribbon = new ExcelSVN.ThisAddIn(excel).CreateRibbonObjects();
                activeDocument = () => excel.ActiveWorkbook;
                open = path => excel.Workbooks.Open(path, missing, missing, missing, missing, missing, missing,
                    missing, missing, missing, missing, missing, missing, missing, missing);
            }
            else if (program == "word")
            {
                var word = new Word.Application();
                ribbon = new WordSVN.ThisAddIn(word).CreateRibbonObjects();
                activeDocument = () => word.ActiveDocument;
                open = path =>
                {
                    object fileName = path;
                    word.Documents.Open(ref fileName, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing);
                };
            }
            else
            {
                throw new ArgumentException("usage: OfficeHost.exe excel|word");
            }

            ribbon.PerformLoad();
        }

        /// <summary>Carries out one command and returns the host's answer, "" when it has none.</summary>
        public string Run(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "open":
                    open(argument);
                    return "";
                case "edit":
                    activeDocument().Text += argument + Environment.NewLine;
                    return "";
                case "save":
                    activeDocument().Save();
                    return "";
                case "type":
                    string[] nameAndText = argument.Split(new[] { ' ' }, 2);
                    var editBox = Control(nameAndText[0]) as RibbonEditBox;
                    if (editBox == null)
                        return "no edit box named " + nameAndText[0] + Environment.NewLine;
                    editBox.Text = nameAndText.Length > 1 ? nameAndText[1] : "";
                    return "";
                case "click":
                    var button = Control(argument) as RibbonButton;
                    if (button == null)
                        return "no button named " + argument + Environment.NewLine;
                    if (!button.Enabled)
                        return argument + " is disabled" + Environment.NewLine;
                    button.PerformClick();
                    return "";
                case "show":
                    return Show();
                default:
                    return "unknown command: " + line + " (open PATH, edit TEXT, save, type NAME TEXT, click NAME, show)"
                        + Environment.NewLine;
            }
        }

        private IEnumerable<RibbonControl> Controls
        {
            get { return ribbon.Tabs.SelectMany(tab => tab.Groups).SelectMany(group => group.Items); }
        }

        private RibbonControl Control(string name)
        {
            return Controls.FirstOrDefault(control => control.Name == name);
        }

        private string Show()
        {
            var text = new StringBuilder();
            OfficeDocument document = activeDocument();
            if (document == null)
                text.AppendLine("no document is open");
            else
                text.AppendLine(document.FullName + (document.Saved ? " (saved)" : " (not saved)"))
                    .Append(document.Text);
            foreach (RibbonControl control in Controls)
            {
                var editBox = control as RibbonEditBox;
                text.AppendLine(control.Name + ": " + (editBox != null ? editBox.Text : control.Label)
                    + (control.Enabled ? " (enabled)" : " (disabled)"));
            }
            return text.ToString();
        }

        [STAThread]
        public static void Main(string[] args)
        {
            var host = new Host(args.Length > 0 ? args[0] : "");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    Console.Write(host.Run(line));
                }
                catch (Exception exception)
                {
                    Console.WriteLine("error: " + exception.Message);
                }
            }
        }
    }
}
