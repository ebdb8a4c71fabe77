/*
 * Contract for running an action under an owner window with a message, raising Completed or
 * Canceled, carrying state and form attributes.
 */
using System;
using System.Windows.Forms;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.UI;

namespace Nortenia.WinControls
{
    public interface ICancelableOperation
    {
        event EventHandler Completed;
        event EventHandler Canceled;

        object OperationState { get; set; }

        FormAttributes FormAttributes { get; set; }

        void RunCancelable( IWin32Window owner, string message, GenericDelegate.NoArgs action );
    }
}
