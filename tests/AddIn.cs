using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// One add-in in the example host, on a real repository in a temporary folder, checked out twice (wc and
/// other), with doc.txt committed. Message boxes are answered from Answers (Cancel when it is empty), and
/// their captions are kept in Dialogs.
/// </summary>
public sealed class AddIn : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "officesvn-" + Guid.NewGuid().ToString("N"));
    public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
    public readonly List<string> Dialogs = new List<string>();
    private readonly OfficeHost.Host host;
    private readonly Timer timer = new Timer { Interval = 100 };

    public AddIn(string program)
    {
        Directory.CreateDirectory(Folder);
        Run("svnadmin", "create " + Folder + "/repo");
        Svn("checkout " + Url + " " + Folder + "/wc");
        File.WriteAllText(Doc, "original\n");
        Svn("add " + Doc);
        Svn("commit -m first " + Doc);
        Svn("checkout " + Url + " " + Folder + "/other");
        timer.Tick += (sender, e) =>
        {
            if (Application.OpenForms.Count == 0)
                return;
            Dialogs.Add(Application.OpenForms[0].Text);
            Application.OpenForms[0].DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.Cancel;
        };
        timer.Start();
        host = new OfficeHost.Host(program);
    }

    public string Url => "file://" + Folder + "/repo";

    public string Doc => Folder + "/wc/doc.txt";

    public string OtherDoc => Folder + "/other/doc.txt";

    /// <summary>Runs the host's commands and returns what it answers.</summary>
    public string Do(params string[] commands) => string.Concat(commands.Select(host.Run));

    /// <summary>Opens doc.txt and changes it, saves it and opens it again, so that the ribbon shows Modified.</summary>
    public string Change(string line) => Do("open " + Doc, "edit " + line, "save", "open " + Doc, "show");

    public void CommitOther(string line)
    {
        File.AppendAllText(OtherDoc, line + "\n");
        Svn("commit -m " + line + " " + OtherDoc);
    }

    /// <summary>The names of the buttons and edit boxes that a show answer gives as enabled, sorted.</summary>
    public static string[] Enabled(string show) => show.Split('\n')
        .Where(line => line.EndsWith("(enabled)") && (line.Contains("Button:") || line.Contains("EditBox:")))
        .Select(line => line.Substring(0, line.IndexOf(':'))).OrderBy(name => name).ToArray();

    public string Svn(string arguments) => Run("svn", "--non-interactive " + arguments);

    private static string Run(string program, string arguments)
    {
        var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
        using (Process process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new InvalidOperationException(program + " " + arguments + " failed");
            return output;
        }
    }

    public void Dispose()
    {
        timer.Dispose();
        Directory.Delete(Folder, true);
    }
}
