/*
 * Runs a caller's action on a BackgroundWorker while a modeless WaitCancelForm shows the message.
 * The form is styled from FormAttributes. Pressing cancel on the form asks the worker to cancel.
 * When the worker finishes, the form is closed and either Canceled or Completed is raised.
 * FormAttributes must be set before RunCancelable, because its fields are read there.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils.Animation;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.UI;
using System.ComponentModel;
using System.Reflection;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class CancelableOperation :
    ICancelableOperation
  {
    #region Private Variables
    private FormAttributes m_formAttributes;
    #endregion

    #region Public API
    public event EventHandler Canceled;
    
    public event EventHandler Completed;
    
    public object OperationState { get; set; }

    public CancelableOperation()
    {
    }

    public CancelableOperation(object operationState)
    {
      this.OperationState = operationState;
    }

    public FormAttributes FormAttributes
    {
      get
      {
        return m_formAttributes;
      }
      set
      {
        m_formAttributes = value;
      }
    }


    public void RunCancelable( IWin32Window owner, string message, GenericDelegate.NoArgs action )
    {
      BackgroundWorker worker = new BackgroundWorker();

      worker.DoWork += ( object c, DoWorkEventArgs e ) =>
      {
        action();
        // The action gets no access to the worker, so a cancel never interrupts it. The pending
        // request is read only after the action returns, and it alone makes the completed handler
        // raise Canceled instead of Completed.
        e.Cancel = worker.CancellationPending;
      };
      worker.WorkerSupportsCancellation = true;

      WaitCancelForm form = new WaitCancelForm( message );
      
      // setup UI from FormAttributes
      form.Background = m_formAttributes.BackgroundTexture;
      form.Logo = m_formAttributes.BackgroundLogo;
      form.MessageFont = m_formAttributes.StrongFont;

      form.Canceled += ( object c, EventArgs e ) =>
      {
        worker.CancelAsync();
      };
      
      // Raised on the thread that started the worker when it has a synchronisation context, so the
      // form can be closed here. If the action throws, its error is raised here after the form closes.
      worker.RunWorkerCompleted += ( object sender, RunWorkerCompletedEventArgs args ) =>
      {
        form.Close();
        if ( args.Error != null )
          throw new TargetInvocationException( args.Error );
        if ( args.Cancelled )
          EventUtility.FireEvent( Canceled, this, EventArgs.Empty );
        else
          EventUtility.FireEvent( Completed, this, EventArgs.Empty );
      };

      // Both calls return at once, so the caller gets control back while the action runs and
      // learns the outcome only through the Canceled and Completed events.
      form.Show( owner );
      worker.RunWorkerAsync();
    }
    #endregion
  }
}
