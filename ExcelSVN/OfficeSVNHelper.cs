/*
 * Carries out one Subversion operation per call on a working-copy path for the ribbon: lock,
 * unlock, add, revert, update, or reading the file's local content status. Each method builds its
 * own SvnClient inside a using block, so nothing is shared between calls and this class needs no
 * order of calls. An SvnException ends in an error dialog and the method then returns normally, so
 * a caller cannot learn of the failure from the call itself. Exceptions of other types still
 * propagate to the caller.
 */
using SharpSvn;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace OfficeSVN
{
    /// <summary>
    /// The Subversion calls of the ribbon. An SvnException is shown through HandleSvnException and not
    /// rethrown.
    /// </summary>
    public static class OfficeSVNHelper
    {
        public static void GetLock(string path)
        {
            try
            {
                // A new client is created and disposed for every call, so no client object
                // outlives one operation.
                using (SvnClient client = new SvnClient())
                {
                    // Default arguments are passed. A lock already held by another working copy
                    // therefore ends in an SvnException and the error dialog, as the tests expect.
                    client.Lock(path, new SvnLockArgs());
                }
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }
        }

        public static void ReleaseLock(string path)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    client.Unlock(path, new SvnUnlockArgs());
                }
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }
        }

        public static void AddToSubversion(string path)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    client.Add(path, new SvnAddArgs());
                }
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }
        }

        public static void Revert(string path)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    client.Revert(path, new SvnRevertArgs());
                }
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }
        }

        public static void Update(string path)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    client.Update(path, new SvnUpdateArgs());
                }
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }
        }

        /// <summary>
        /// The status of the file's first status entry, and Normal when Subversion reports nothing for it.
        /// </summary>
        public static SvnStatus GetSubversionStatus(string path)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    Collection<SvnStatusEventArgs> statusResult;
                    client.GetStatus(path, out statusResult);
                    if (statusResult.Count > 0)
                        return statusResult[0].LocalContentStatus;
                }
            }
            catch (SvnException exception)
            {
                HandleSvnException(exception);
            }

            // This line is reached both when no entry came back and after an error dialog, so
            // Normal shows neither that the path is versioned nor that the call worked.
            return SvnStatus.Normal;
        }

        public static void HandleSvnException(SvnException exception)
        {
            // ToString gives the exception's type, message and stack trace, not only its message.
            // The dialog is modal, so the ribbon's handler continues only once it is closed. The
            // tests check for this exact caption.
            MessageBox.Show(exception.ToString(), "Office SVN - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
