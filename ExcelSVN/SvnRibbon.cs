/*
 * Connects the Excel ribbon to Subversion operations on the active workbook's full path, and
 * refreshes the ribbon whenever a workbook is activated. UpdateRibbon holds the control state: it
 * disables every control, then enables only those that fit the file's working-copy status, and
 * fills the path, revision and status labels. Update, and revert of a non-added file, close the
 * workbook, run the operation on disk, then reopen it. Locking, unlocking and a commit that leaves
 * the item wedged reload the workbook in place instead.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using OfficeSVN;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ExcelSVN
{
    public partial class SvnRibbon
    {
        /// <summary>
        /// Evaluated on every access rather than cached, so each handler acts on whichever workbook
        /// is active at the moment it runs.
        /// </summary>
        private string CurrentDoc => Globals.ThisAddIn.Application.ActiveWorkbook.FullName;

        private void SvnRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            // Load only subscribes to activation, so the labels keep their designer defaults until
            // the first workbook is activated.
            Globals.ThisAddIn.Application.WorkbookActivate += Application_WorkbookActivate;
        }

        private void Application_WorkbookActivate(Workbook Wb)
        {
            UpdateRibbon(CurrentDoc);
        }

        #region Eventhandlers

        private void getLockButton_Click(object sender, RibbonControlEventArgs e)
        {
            OfficeSVNHelper.GetLock(CurrentDoc);
            // Reloads the workbook in place after the lock call, so Excel reopens the file as it
            // now stands on disk.
            Globals.ThisAddIn.Application.ActiveWorkbook.ReloadAs(Microsoft.Office.Core.MsoEncoding.msoEncodingAutoDetect);
        }

        private void releaseLockButton_Click(object sender, RibbonControlEventArgs e)
        {
            OfficeSVNHelper.ReleaseLock(CurrentDoc);
            Globals.ThisAddIn.Application.ActiveWorkbook.ReloadAs(Microsoft.Office.Core.MsoEncoding.msoEncodingAutoDetect);
        }

        private void commitButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Yes saves and continues, No commits the last saved file without the unsaved edits,
            // and Cancel leaves the handler before anything is committed.
            if (Globals.ThisAddIn.Application.ActiveWorkbook.Saved == false)
            {
                switch (MessageBox.Show("There are unsafed changes. Do you want to save your changes?", "OfficeSVN",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Globals.ThisAddIn.Application.ActiveWorkbook.Save();
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }

            // A null or empty comment blocks the commit entirely; the user only sees a reminder.
            if (string.IsNullOrEmpty(commentEditBox.Text))
            {
                MessageBox.Show("Don´t forget the comment!", "OfficeSVN");
            }
            else
            {
                try
                {
                    using (var client = new SharpSvn.SvnClient())
                    {
                        var args = new SharpSvn.SvnCommitArgs {LogMessage = commentEditBox.Text};

                        client.Commit(CurrentDoc, args);
                    }

                    // Reached only when Commit did not throw, so a failed commit keeps the typed
                    // comment for a retry.
                    commentEditBox.Text = "";
                }
                catch (SharpSvn.SvnException svnEx)
                {
                    // Execution continues after the exception, so the status check below runs
                    // whether the commit succeeded or failed.
                    OfficeSVNHelper.HandleSvnException(svnEx);
                }

                using (var client = new SharpSvn.SvnClient())
                {
                    System.Collections.ObjectModel.Collection<SharpSvn.SvnStatusEventArgs> svnPathStatus;
                    client.GetStatus(CurrentDoc, out svnPathStatus);

                    // The Count guard covers an empty status list; the workbook is reloaded only
                    // when the first status entry reports the item as wedged.
                    if ((svnPathStatus.Count > 0) && (svnPathStatus[0].Wedged))
                    {
                        Globals.ThisAddIn.Application.ActiveWorkbook.ReloadAs(Microsoft.Office.Core.MsoEncoding.msoEncodingAutoDetect);
                    }
                }
            }
        }

        private void updateButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Missing.Value fills the fourteen optional parameters of Workbooks.Open that follow
            // the file name.
            object missing = Missing.Value;

            // The path must be captured before Close, because CurrentDoc would afterwards read
            // another workbook or none.
            var cur = CurrentDoc;
            Globals.ThisAddIn.Application.ActiveWorkbook.Close(null, null, null);

            // Finally, update the repository
            OfficeSVNHelper.Update(cur);

            // Reopen the document
            Globals.ThisAddIn.Application.Workbooks.Open(cur, missing, missing, missing, missing, missing,
                missing, missing, missing, missing, missing, missing, missing, missing, missing);
        }

        /// <summary>
        /// An Added file is reverted while it stays open, then only the ribbon is refreshed; every
        /// other status goes through close, revert and reopen.
        /// </summary>
        private void revertButton_Click(object sender, RibbonControlEventArgs e)
        {
            if (OfficeSVNHelper.GetSubversionStatus(CurrentDoc) == SharpSvn.SvnStatus.Added)
            {
                OfficeSVNHelper.Revert(CurrentDoc);
                UpdateRibbon(CurrentDoc);
            }
            else
            {
                object missing = Missing.Value;

                var cur = CurrentDoc;
                Globals.ThisAddIn.Application.ActiveWorkbook.Close(null, null, null);

                // Finally, revert the working copy
                OfficeSVNHelper.Revert(cur);

                // Reopen the document
                Globals.ThisAddIn.Application.Workbooks.Open(cur, missing, missing, missing, missing, missing,
                    missing, missing, missing, missing, missing, missing, missing, missing, missing);
            }
        }

        private void addButton_Click(object sender, RibbonControlEventArgs e)
        {
            // The refresh afterwards picks up the Added status, which enables Commit, the comment
            // box and Revert.
            OfficeSVNHelper.AddToSubversion(CurrentDoc);
            UpdateRibbon(CurrentDoc);
        }

        #endregion

        #region Helper-Methods

        /// <summary>
        /// Resets all controls to disabled and sets the "Not versioned" labels first, so every
        /// early return or exception leaves the ribbon in that default state plus whatever was set
        /// before exiting.
        /// </summary>
        private void UpdateRibbon(string path)
        {
            // Before anything, first set everything to disabled
            addButton.Enabled = false;
            updateButton.Enabled = false;
            getLockButton.Enabled = false;
            releaseLockButton.Enabled = false;
            revertButton.Enabled = false;
            commitButton.Enabled = false;
            commentEditBox.Enabled = false;

            repositoryPathLabel.Label = "";
            revisionLabel.Label = "";
            statusLabel.Label = "Not versioned";

            try
            {
                // Do not update it, if there is no document.
                if (!File.Exists(path))
                    return;

                using (var client = new SharpSvn.SvnClient())
                {
                    // A null repository root is treated as meaning the file itself is not under
                    // version control.
                    var svnUri = client.GetRepositoryRoot(path);

                    if (svnUri == null)
                    {
                        // If it is in a versioned folder, we can still add it. Otherwise not
                        if (client.GetRepositoryRoot(Path.GetDirectoryName(path)) != null)
                            addButton.Enabled = true;

                        // Folder is not versioned, leave method
                        return;
                    }


                    System.Collections.ObjectModel.Collection<SharpSvn.SvnStatusEventArgs> svnPathStatus;
                    client.GetStatus(path, out svnPathStatus);

                    // A non-empty status list reports the local state directly; an empty list is
                    // handled below as a versioned file whose details come from the repository.
                    if (svnPathStatus.Count > 0)
                    {
                        statusLabel.Label = svnPathStatus[0].LocalContentStatus.ToString();
                        repositoryPathLabel.Label = svnPathStatus[0].Uri.ToString();
                        revisionLabel.Label = svnPathStatus[0].WorkingCopyInfo.Revision.ToString();

                        // Statuses with no case here, such as Conflicted or Missing, leave every
                        // button disabled and only show the status text.
                        switch (svnPathStatus[0].LocalContentStatus)
                        {
                            case SharpSvn.SvnStatus.Modified:
                                updateButton.Enabled = true;
                                commitButton.Enabled = true;
                                commentEditBox.Enabled = true;
                                revertButton.Enabled = true;
                                // Release lock is offered only for a modified file whose lock
                                // this working copy holds.
                                releaseLockButton.Enabled = svnPathStatus[0].LocalLock != null;
                                break;
                            case SharpSvn.SvnStatus.Added:
                                commitButton.Enabled = true;
                                commentEditBox.Enabled = true;
                                revertButton.Enabled = true;
                                break;
                            // An unchanged file offers only Update; locking is offered only in the
                            // empty-status branch below.
                            case SharpSvn.SvnStatus.None:
                            case SharpSvn.SvnStatus.Normal:
                                updateButton.Enabled = true;
                                break;
                        }
                    }
                    else
                    {
                        updateButton.Enabled = true;

                        // Builds a URI target from the working copy so GetInfo returns
                        // repository-side path and revision.
                        var currentUri = client.GetUriFromWorkingCopy(path);
                        var svnUriTarget = new SharpSvn.SvnUriTarget(currentUri);

                        SharpSvn.SvnInfoEventArgs info;
                        client.GetInfo(svnUriTarget, out info);

                        // With no info, the method returns with only Update enabled and the
                        // default labels showing.
                        if (info == null)
                            return;

                        statusLabel.Label = "Versioned";
                        repositoryPathLabel.Label = info.Uri.ToString();
                        revisionLabel.Label = info.Revision.ToString();
                        updateButton.Enabled = true;
                        // This is the only branch that enables Get lock.
                        getLockButton.Enabled = true;
                    }
                }
            }
            catch (SharpSvn.SvnException svnEx)
            {
                // The exception text replaces the status label; buttons keep whatever state they
                // reached before the throw.
                statusLabel.Label = "Error: " + svnEx.Message;
            }
        }

        #endregion
    }
}
