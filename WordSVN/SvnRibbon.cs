/*
 * Shows Subversion state for the active Word document on a custom ribbon tab and runs lock,
 * unlock, add, revert, update and commit on that file through SharpSvn. Each button handler reads
 * the active document's full path from CurrentDoc and passes it to a small business method, which
 * opens its own SvnClient for one call and reports any SvnException in a message box. UpdateRibbon
 * rebuilds the enabled buttons and info labels from the file's status, and runs on every Word
 * DocumentChange event as well as after add and some reverts. Update and revert close the document
 * before touching the file and reopen it afterwards.
 */
using System;
using SharpSvn;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace WordSVN
{
    public partial class SvnRibbon : Microsoft.Office.Tools.Ribbon.OfficeRibbon
    {
        public SvnRibbon()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Full path of Word's active document; each handler reads it at click time, so it follows
        /// whichever document is active.
        /// </summary>
        private string CurrentDoc
        {
            get { return Globals.ThisAddIn.Application.ActiveDocument.FullName; }
        }

        /// <summary>
        /// Subscribing here makes every document switch, open or close refresh the ribbon through
        /// UpdateRibbon.
        /// </summary>
        private void SvnRibbon_Load(object sender, Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs e)
        {
            Globals.ThisAddIn.Application.DocumentChange += Application_DocumentChange;
        }

        private void Application_DocumentChange()
        {
            UpdateRibbon(CurrentDoc);
        }

        /// <summary>
        /// The document is reloaded after locking so Word picks up the file again once Subversion
        /// has changed its lock state.
        /// </summary>
        private void getLockButton_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            GetLock(CurrentDoc);
            Globals.ThisAddIn.Application.ActiveDocument.Reload();
        }

        private void releaseLockButton_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            ReleaseLock(CurrentDoc);
            Globals.ThisAddIn.Application.ActiveDocument.Reload();
        }

        /// <summary>
        /// Saves or aborts on unsaved edits, requires a comment, commits the single file, then
        /// checks its status again.
        /// </summary>
        private void commitButton_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

            // Answering No still commits, but only the file as last saved on disk, not the unsaved
            // edits in Word.
            if (!Globals.ThisAddIn.Application.ActiveDocument.Saved)
            {
                var result = MessageBox.Show("There are unsafed changes. Do you want to save your changes?", "OfficeSVN", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch(result)
                {
                    case DialogResult.Yes:
                        Globals.ThisAddIn.Application.ActiveDocument.Save();
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }
            
            // An empty comment aborts before any Subversion call is made.
            if (commentEditBox.Text.Length == 0)
            {
                MessageBox.Show("Don´t forget the comment!", "OfficeSVN");
                return;
            }
            
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    SvnCommitArgs args = new SvnCommitArgs();
                    args.LogMessage = commentEditBox.Text;
                    client.Commit(CurrentDoc, args);
                }
                
                // The comment is cleared only after a successful commit; on failure the text stays
                // for another try.
                commentEditBox.Text = "";
            }
            catch(SvnException exception)
            {
                HandleSvnException(exception);
            }            
            
            // This status check runs whether or not the commit succeeded; if the first entry is
            // reported as wedged, the document is reloaded.
            using (SvnClient client = new SvnClient())
            {                
                Collection<SvnStatusEventArgs> statusResult;
                client.GetStatus(CurrentDoc, out statusResult);                    
                if (statusResult.Count > 0)
                {
                    if (statusResult[0].Wedged)
                    {
                        Globals.ThisAddIn.Application.ActiveDocument.Reload();    
                    }
                }
            }
        }

        private void updateButton_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            object missing = Missing.Value;
            // The path must be captured before Close, because afterwards ActiveDocument no longer
            // refers to this document.
            object documentPath = CurrentDoc;
            
            // closing the current document, even if it is nasty
            Globals.ThisAddIn.Application.ActiveDocument.Close(ref missing, ref missing, ref missing);

            // The update runs while the document is closed, so Word does not have the file open
            // while Subversion rewrites it.
            Update((string)documentPath);

            // Reopening the same path shows the updated file; opening it also raises
            // DocumentChange and refreshes the ribbon.
            Globals.ThisAddIn.Application.Documents.Open(ref documentPath, 
                ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing);
        }

        private void revertButton_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            object missing = Missing.Value;
            object documentPath = CurrentDoc;
            // Starts true so that an empty status result, or an Added file, which has nothing to
            // restore, only refreshes the ribbon and leaves the document open.
            bool onlyUpdateRibbon = true;

            // Only the first status entry is inspected; it decides whether the document must be
            // closed around the revert.
            using (SvnClient client = new SvnClient())
            {
                Collection<SvnStatusEventArgs> statusResult;
                client.GetStatus((string)documentPath, out statusResult);
                if (statusResult.Count > 0)
	            {
		            if (statusResult[0].LocalContentStatus != SvnStatus.Added)
		            {
			            onlyUpdateRibbon = false;
		            }
	            }
            }

            // Any other reported status is closed before Revert and opened again afterwards, so that
            // the open document shows the reverted file.
            if (!onlyUpdateRibbon)
                Globals.ThisAddIn.Application.ActiveDocument.Close(ref missing, ref missing, ref missing);

            Revert((string)documentPath);

            if (!onlyUpdateRibbon)
                Globals.ThisAddIn.Application.Documents.Open(ref documentPath,
                    ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing);
            else
                UpdateRibbon((string)documentPath);
        }

        private void addButton_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            AddToSubversion(CurrentDoc);
        }

        #region BusinessLogic

        /// <summary>
        /// Locks the file with default lock arguments; errors surface as a message box and the
        /// caller still reloads the document.
        /// </summary>
        private void GetLock(string path)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    SvnLockArgs args = new SvnLockArgs();
                    client.Lock(path, args);
                }
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }
        }

        private void ReleaseLock(string path)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    SvnUnlockArgs args = new SvnUnlockArgs();
                    client.Unlock(path, args);
                }
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }
        }

        /// <summary>
        /// The ribbon is refreshed only when Add succeeds, because UpdateRibbon sits inside the try
        /// after the Add call.
        /// </summary>
        private void AddToSubversion(string path)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    SvnAddArgs args = new SvnAddArgs();                    
                    client.Add(path, args);
                }

                UpdateRibbon(path);
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }
        }

        private void Revert(string path)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    SvnRevertArgs args = new SvnRevertArgs();
                    client.Revert(path, args);
                }
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }
        }

        /// <summary>
        /// Updates the file to the repository's latest state; the caller closes the document first
        /// and reopens it afterwards.
        /// </summary>
        private void Update(string path)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    SvnUpdateArgs args = new SvnUpdateArgs();                    
                    client.Update(path, args);
                }
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }
        }
        #endregion BusinessLogic

        #region Helfer

        /// <summary>
        /// Starts from a fully disabled, Not versioned state, so every early return leaves that
        /// state, then enables controls according to the file's Subversion status.
        /// </summary>
        private void UpdateRibbon(string path)
        {
            addButton.Enabled = false;
            updateButton.Enabled = false;
            getLockButton.Enabled = false;
            releaseLockButton.Enabled = false;
            revertButton.Enabled = false;
            commitButton.Enabled = false;
            commentEditBox.Enabled = false;

            repositoryPathLabel.Label = "";
            revisionLabel.Label= "";
            statusLabel.Label = "Not versioned";

            try
            {
                // A path with no file on disk, such as a document never saved, keeps everything
                // disabled.
                if (!File.Exists(path))
                    return;

                using (SvnClient client = new SvnClient())
                {
                    // A null root means the file itself is not part of a working copy.
                    Uri repositoryRoot = client.GetRepositoryRoot(path);
                    if (repositoryRoot == null)
                    {
                        // If the containing folder is versioned, the file can be added, so only
                        // the Add button is enabled.
                        if (client.GetRepositoryRoot(Path.GetDirectoryName(path)) != null)
                        {
                            addButton.Enabled = true;
                        }
                        return;
                    }

                    // Status fields come from the first entry; for example a Modified entry with a
                    // local lock enables update, commit, comment, revert and release lock.
                    Collection<SvnStatusEventArgs> statusResult;
                    client.GetStatus(path, out statusResult);                    
                    if (statusResult.Count > 0)
                    {
                        statusLabel.Label = statusResult[0].LocalContentStatus.ToString();
                        repositoryPathLabel.Label = statusResult[0].Uri.ToString();
                        revisionLabel.Label = statusResult[0].WorkingCopyInfo.Revision.ToString();
                        // Statuses without a case of their own or with an empty case leave every
                        // button disabled and only show the labels set above.
                        switch (statusResult[0].LocalContentStatus)
                        {
                            case SvnStatus.Modified:
                                updateButton.Enabled = true;
                                commitButton.Enabled = true;
                                commentEditBox.Enabled = true;
                                revertButton.Enabled = true;
                                // Release lock is enabled only when this working copy holds
                                // the file's lock.
                                releaseLockButton.Enabled = statusResult[0].LocalLock != null;
                                break;
                            case SvnStatus.Added:
                                commitButton.Enabled = true;
                                commentEditBox.Enabled = true;
                                revertButton.Enabled = true;
                                break;
                            // An unchanged file only allows update; lock buttons stay off in this
                            // branch.
                            case SvnStatus.None:
                            case SvnStatus.Normal:
                                updateButton.Enabled = true;
                                break;
                            case SvnStatus.Zero:
                                break;
                            case SvnStatus.NotVersioned:
                                break;
                            case SvnStatus.Missing:
                                break;
                            case SvnStatus.Ignored:
                                break;
                            case SvnStatus.Obstructed:
                                break;
                            case SvnStatus.External:
                                break;
                            case SvnStatus.Incomplete:
                                break;
                            case SvnStatus.Merged:
                                break;
                            case SvnStatus.Conflicted:
                                break;
                            case SvnStatus.Deleted:
                                break;
                            case SvnStatus.Replaced:
                                break;
                        }
                    }
                    else
                    {
                        // An empty status result is treated as an unchanged versioned file, and
                        // its details are fetched from the repository instead.
                        updateButton.Enabled = true;

                        // The info comes from the file's repository URL, so the revision shown is
                        // the one reported by the repository for that URL, not the working copy
                        // revision used in the other branch.
                        Uri uri = client.GetUriFromWorkingCopy(path);
                        SvnUriTarget target = new SvnUriTarget(uri);
                        SvnInfoEventArgs info;
                        client.GetInfo(target, out info);
                        if (info != null)
                        {
                            statusLabel.Label = "Versioned";
                            repositoryPathLabel.Label = info.Uri.ToString();
                            revisionLabel.Label = info.Revision.ToString();
                            updateButton.Enabled = true;
                            // Get lock is enabled only in this branch, when the repository info
                            // lookup returned a result.
                            getLockButton.Enabled = true;
                        }                                              
                    }
                }
            }
            catch (SvnException exception)
            {
                // Errors are written into the ribbon label instead of a dialog, and the buttons
                // stay in the state reached before the failure.
                statusInfoLabel.Label = "Error: " + exception.ToString();
            }
        }

        /// <summary>
        /// Shared error path for all button actions: the full exception text is shown in a modal
        /// error box, and the calling method then returns normally.
        /// </summary>
        private void HandleSvnException(SvnException exception)
        {
            MessageBox.Show(exception.ToString(), "Office SVN - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion
    }
}
