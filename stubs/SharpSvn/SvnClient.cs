// Replacement for SharpSvn, whose served build is a Windows mixed-mode assembly that aborts Mono: only the
// members that the add-ins call, each doing its work through the svn command line client.
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace SharpSvn
{
    public enum SvnStatus
    {
        Zero, None, NotVersioned, Normal, Added, Missing, Deleted, Replaced, Modified, Merged, Conflicted,
        Ignored, Obstructed, External, Incomplete
    }

    public class SvnException : Exception
    {
        public SvnException(string message) : base(message)
        {
        }
    }

    public class SvnAddArgs { }

    public class SvnCommitArgs
    {
        public string LogMessage { get; set; }
    }

    public class SvnLockArgs { }

    public class SvnUnlockArgs { }

    public class SvnRevertArgs { }

    public class SvnUpdateArgs { }

    /// <summary>
    /// This class carries no fields, while SharpSvn's lock info gives the lock's token, owner and
    /// comment. Here, only whether a lock exists can be read, through LocalLock being non-null.
    /// </summary>
    public class SvnLockInfo { }

    public class SvnUriTarget
    {
        public SvnUriTarget(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
    }

    public class SvnWorkingCopyInfo
    {
        public long Revision { get; internal set; }
    }

    public class SvnStatusEventArgs
    {
        public SvnStatus LocalContentStatus { get; internal set; }

        public Uri Uri { get; internal set; }

        public SvnWorkingCopyInfo WorkingCopyInfo { get; internal set; }

        /// <summary>True when an interrupted operation left the working copy locked.</summary>
        public bool Wedged { get; internal set; }

        /// <summary>The file's lock that this working copy holds, null when it holds none.</summary>
        public SvnLockInfo LocalLock { get; internal set; }
    }

    public class SvnInfoEventArgs
    {
        public Uri Uri { get; internal set; }

        public long Revision { get; internal set; }
    }

    public class SvnClient : IDisposable
    {
        public void Add(string path, SvnAddArgs args) => Run("add", path);

        public void Commit(string path, SvnCommitArgs args) => Run("commit", "-m", args.LogMessage, path);

        public void Lock(string path, SvnLockArgs args) => Run("lock", path);

        public void Unlock(string path, SvnUnlockArgs args) => Run("unlock", path);

        public void Revert(string path, SvnRevertArgs args) => Run("revert", path);

        public void Update(string path, SvnUpdateArgs args) => Run("update", path);

        /// <summary>What svn status reports: nothing for an unchanged file that holds no lock.</summary>
        public void GetStatus(string path, out Collection<SvnStatusEventArgs> statuses)
        {
            statuses = new Collection<SvnStatusEventArgs>();
            foreach (XElement status in Xml("status", path).Descendants("wc-status"))
            {
                string item = (string)status.Attribute("item");
                SvnInfoEventArgs info = Info(path);
                statuses.Add(new SvnStatusEventArgs
                {
                    LocalContentStatus = item == "unversioned"
                        ? SvnStatus.NotVersioned
                        : (SvnStatus)Enum.Parse(typeof(SvnStatus), item, true),
                    Uri = info.Uri,
                    WorkingCopyInfo = new SvnWorkingCopyInfo { Revision = info.Revision },
                    Wedged = (string)status.Attribute("wc-locked") == "true",
                    LocalLock = status.Element("lock") != null ? new SvnLockInfo() : null
                });
            }
        }

        /// <summary>Null for a path that is not under version control.</summary>
        public Uri GetRepositoryRoot(string path)
        {
            try
            {
                return new Uri((string)Xml("info", path).Descendants("root").First());
            }
            catch (SvnException)
            {
                return null;
            }
        }

        public Uri GetUriFromWorkingCopy(string path) => Info(path).Uri;

        public void GetInfo(SvnUriTarget target, out SvnInfoEventArgs info) => info = Info(target.Uri.ToString());

        /// <summary>
        /// The body is empty because each call starts and ends its own svn process. SharpSvn's
        /// client, by contrast, releases its native resources on Dispose.
        /// </summary>
        public void Dispose()
        {
        }

        private static SvnInfoEventArgs Info(string target)
        {
            XElement entry = Xml("info", target).Element("entry");
            long revision;
            long.TryParse((string)entry.Attribute("revision"), out revision);
            return new SvnInfoEventArgs { Uri = new Uri((string)entry.Element("url")), Revision = revision };
        }

        private static XElement Xml(string command, string target) => XElement.Parse(Run(command, "--xml", target));

        /// <summary>Runs svn and returns what it prints; a failing svn throws its error text.</summary>
        private static string Run(params string[] arguments)
        {
            var start = new ProcessStartInfo("svn",
                "--non-interactive " + string.Join(" ", arguments.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                StandardErrorEncoding = Encoding.UTF8
            };
            using (Process svn = Process.Start(start))
            {
                var error = svn.StandardError.ReadToEndAsync();
                string output = svn.StandardOutput.ReadToEnd();
                svn.WaitForExit();
                if (svn.ExitCode != 0)
                    throw new SvnException(error.Result.Trim());
                return output;
            }
        }
    }
}
