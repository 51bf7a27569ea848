/*
 * Each theory runs once for excel and once for word and builds a fresh AddIn fixture, which is
 * disposed at the end. It sends host commands, then checks either the host's show text (labels and
 * which controls are enabled) or the repository and working copy directly through svn or File.
 * Message boxes are answered from the Answers queue, and assertions on Dialogs count them by
 * caption.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>Each job and rule of both add-ins, driven through the example host as a person would.</summary>
public class AddInTests
{
    [Theory, InlineData("excel"), InlineData("word")]
    public void ShowsTheStateOfAnOpenedFile(string program)
    {
        using (var addIn = new AddIn(program))
        {
            string versioned = addIn.Do("open " + addIn.Doc, "show");
            // svn status reports nothing for the unchanged, unlocked doc.txt, yet the label reads
            // Versioned. The revision shown is 1, from the fixture's only commit.
            Assert.Contains("statusLabel: Versioned", versioned);
            Assert.Contains("repositoryPathLabel: " + addIn.Url + "/doc.txt", versioned);
            Assert.Contains("revisionLabel: 1", versioned);
            // Enabled sorts names alphabetically, so each expected array has to be written in
            // sorted order.
            Assert.Equal(new[] { "getLockButton", "updateButton" }, AddIn.Enabled(versioned));

            // Change saves the edit and reopens the file, so the status now comes from a file that
            // differs from its base on disk.
            string modified = addIn.Change("mine");
            Assert.Contains("statusLabel: Modified", modified);
            Assert.Equal(new[] { "commentEditBox", "commitButton", "revertButton", "updateButton" },
                AddIn.Enabled(modified));
        }
    }

    [Theory, InlineData("excel"), InlineData("word")]
    public void AddsAnUnversionedFile(string program)
    {
        using (var addIn = new AddIn(program))
        {
            string path = addIn.Folder + "/wc/new.txt";
            File.WriteAllText(path, "new\n");
            // new.txt sits inside the working copy but has not been added yet, so only the add
            // button is offered.
            Assert.Equal(new[] { "addButton" }, AddIn.Enabled(addIn.Do("open " + path, "show")));

            Assert.Contains("statusLabel: Added", addIn.Do("click addButton", "show"));
            // The first column of svn status is A for a path scheduled for addition.
            Assert.StartsWith("A", addIn.Svn("status " + path));
        }
    }

    [Theory, InlineData("excel"), InlineData("word")]
    public void CommitsWithAComment(string program)
    {
        using (var addIn = new AddIn(program))
        {
            addIn.Change("mine");
            string show = addIn.Do("type commentEditBox my change", "click commitButton", "show");
            Assert.Contains("my change", addIn.Svn("log " + addIn.Url));
            Assert.Equal("original\nmine\n", addIn.Svn("cat " + addIn.Url + "/doc.txt"));
            // show writes the name, ": ", the text and then " (", so an empty box reads
            // "commentEditBox:  (" with two spaces. This proves the comment was cleared after the
            // successful commit, whether the box is enabled or not.
            Assert.Contains("commentEditBox:  (", show);
        }
    }

    [Theory, InlineData("excel"), InlineData("word")]
    public void UpdateBringsAChangeCommittedElsewhereIntoTheOpenDocument(string program)
    {
        using (var addIn = new AddIn(program))
        {
            addIn.Do("open " + addIn.Doc);
            addIn.CommitOther("theirs");
            // The other checkout's commit reaches the open document through Update alone, with no
            // second open command.
            Assert.Contains("original\ntheirs\n", addIn.Do("click updateButton", "show"));
        }
    }

    [Theory, InlineData("excel"), InlineData("word")]
    public void RevertDropsASavedChangeFromTheFileAndTheOpenDocument(string program)
    {
        using (var addIn = new AddIn(program))
        {
            addIn.Change("mine");
            // The saved line has to disappear from both the open document and the file on disk.
            Assert.DoesNotContain("mine", addIn.Do("click revertButton", "show"));
            Assert.Equal("original\n", File.ReadAllText(addIn.Doc));
        }
    }

    [Theory, InlineData("excel"), InlineData("word")]
    public void GetsAndReleasesTheLock(string program)
    {
        using (var addIn = new AddIn(program))
        {
            addIn.Do("open " + addIn.Doc, "click getLockButton");
            // Index 5 is the sixth svn status column, which shows K when this working copy holds
            // the file's lock.
            Assert.Equal('K', addIn.Svn("status " + addIn.Doc)[5]);

            Assert.Contains("releaseLockButton", AddIn.Enabled(addIn.Change("mine")));
            addIn.Do("click releaseLockButton");
            // After the unlock, the lock column is blank again.
            Assert.Equal(' ', addIn.Svn("status " + addIn.Doc)[5]);
        }
    }

    [Theory, InlineData("excel"), InlineData("word")]
    public void AnEmptyCommentBringsTheReminderAndCommitsNothing(string program)
    {
        using (var addIn = new AddIn(program))
        {
            addIn.Change("mine");
            addIn.Do("click commitButton");
            // Exactly one dialog appears, with the reminder caption OfficeSVN rather than the
            // error caption. With Answers empty it is answered Cancel, and the repository copy
            // stays at the first commit.
            Assert.Equal(new[] { "OfficeSVN" }, addIn.Dialogs);
            Assert.Equal("original\n", addIn.Svn("cat " + addIn.Url + "/doc.txt"));
        }
    }

    /// <summary>
    /// Change("saved") leaves "original\nsaved\n" on disk, and "edit unsaved" adds a line only to
    /// the open document. With Cancel nothing is committed, so the repository stays "original\n".
    /// With No, the saved file is committed without the unsaved line. With Yes, the document is
    /// saved first, so both the disk and the repository gain "unsaved".
    /// </summary>
    [Theory]
    [InlineData("excel", DialogResult.Cancel, "original\nsaved\n", "original\n")]
    [InlineData("excel", DialogResult.No, "original\nsaved\n", "original\nsaved\n")]
    [InlineData("excel", DialogResult.Yes, "original\nsaved\nunsaved\n", "original\nsaved\nunsaved\n")]
    [InlineData("word", DialogResult.Cancel, "original\nsaved\n", "original\n")]
    [InlineData("word", DialogResult.No, "original\nsaved\n", "original\nsaved\n")]
    [InlineData("word", DialogResult.Yes, "original\nsaved\nunsaved\n", "original\nsaved\nunsaved\n")]
    public void UnsavedChangesAtCommitAreSavedOnlyOnYes(string program, DialogResult answer, string file, string committed)
    {
        using (var addIn = new AddIn(program))
        {
            addIn.Change("saved");
            addIn.Answers.Enqueue(answer);
            addIn.Do("edit unsaved", "type commentEditBox my change", "click commitButton");
            Assert.Equal(file, File.ReadAllText(addIn.Doc));
            Assert.Equal(committed, addIn.Svn("cat " + addIn.Url + "/doc.txt"));
        }
    }

    [Theory, InlineData("excel"), InlineData("word")]
    public void AFileOutsideAnyWorkingCopyIsNotVersionedWithNothingEnabled(string program)
    {
        using (var addIn = new AddIn(program))
        {
            string path = addIn.Folder + "/outside.txt";
            File.WriteAllText(path, "text\n");
            string show = addIn.Do("open " + path, "show");
            Assert.Contains("statusLabel: Not versioned", show);
            // With the file outside any checkout, no button or edit box is left enabled.
            Assert.Empty(AddIn.Enabled(show));
        }
    }

    [Theory, InlineData("excel"), InlineData("word")]
    public void AFailedSvnCallBringsTheErrorDialogAndAFailedCommitKeepsTheComment(string program)
    {
        using (var addIn = new AddIn(program))
        {
            // The other checkout takes the lock, so the lock request from wc fails and brings one
            // error dialog.
            addIn.Svn("lock " + addIn.OtherDoc);
            addIn.Do("open " + addIn.Doc, "click getLockButton");
            Assert.Equal(new[] { "Office SVN - Error" }, addIn.Dialogs);

            // The other checkout's commit leaves wc's doc.txt out of date, so committing the local
            // change fails and brings a second error dialog. The typed comment must survive that
            // failure.
            addIn.CommitOther("theirs");
            addIn.Change("mine");
            string show = addIn.Do("type commentEditBox my change", "click commitButton", "show");
            Assert.Equal(new[] { "Office SVN - Error", "Office SVN - Error" }, addIn.Dialogs);
            Assert.Contains("commentEditBox: my change (enabled)", show);
        }
    }
}
