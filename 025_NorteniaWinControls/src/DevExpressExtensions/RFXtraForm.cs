/*
 * An XtraForm implementing IForm, with optional aspect-ratio enforcement, last-press tracking and
 * a DevExpress popup menu standing in for the context menu. WndProc hands every message to the
 * AspectRatioEnforcer, when one is set, before normal processing. OnMouseDown stores each press so
 * the popup handler can open the menu at the last press.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Nortenia.Commons.UI;
using Nortenia.CommonInterfaces;
using DevExpress.XtraBars;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class RFXtraForm : XtraForm, IForm
  {
    private MouseEventArgs m_lastMouseClickArgs;
    private AspectRatioEnforcer m_aspectRatioEnforcer;

    protected override void WndProc(ref Message m)
    {
      if (null != m_aspectRatioEnforcer)
      {
        m_aspectRatioEnforcer.EnforceAspectRatioOnWindowsSizingMessage(m);
      }

      base.WndProc(ref m);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      m_lastMouseClickArgs = e;

      base.OnMouseDown(e);
    }

    #region IForm members

    public void SetTargetAspectRatio( Size size )
    {
      // The enforcer is created on demand, so setting a target ratio also makes
      // MaintainAspectRatio true.
      if( null == m_aspectRatioEnforcer ) { m_aspectRatioEnforcer = new AspectRatioEnforcer( this ); }

      m_aspectRatioEnforcer.SetTargetRatioExemplar( size );
    }

    public bool MaintainAspectRatio
    {
      get 
      { 
        return null != m_aspectRatioEnforcer;
      }
      set 
      {
        // Enabling keeps any existing enforcer and its target; disabling discards it, so
        // re-enabling starts from a new enforcer.
        if( value ) 
        {
          if( null == m_aspectRatioEnforcer )
            m_aspectRatioEnforcer = new AspectRatioEnforcer( this );
        }
        else
          m_aspectRatioEnforcer = null;
      }
    }

    public MouseEventArgs LastMouseClickArgs
    {
      get 
      { 
        return m_lastMouseClickArgs; 
      }
    }
    
    public void ShowForm()
    {
      Show();
    }

    public void ShowForm( IWin32Window owner )
    {
      Show( owner );
    }

    public DialogResult ShowFormAsDialog()
    {
      return ShowDialog();
    }

    public DialogResult ShowFormAsDialog( IWin32Window owner )
    {
      return ShowDialog( owner );
    }

    public IThreadDispatcher Dispatcher
    {
      // Every read, in design mode included, builds a new GuiThreadUtility for this form.
      get { return new GuiThreadUtility(this); }
    }

    public IEnumerable<IForm> ChildForms
    {
      // Owned forms that do not implement IForm are skipped.
      get { return OwnedForms.OfType<IForm>(); }
    }

    public PopupMenu PopupMenu
    {
      set
      {
        // A fresh ContextMenu is built on each assignment, holding the popup menu in its Tag for
        // the static Popup handler, which shows that menu in its place.
        ContextMenu ctx = new ContextMenu();
        ctx.Tag = value;
        ctx.Popup += replacableCtx_Popup;
        ContextMenu = ctx;
      }
    }

    private static void replacableCtx_Popup(object sender, EventArgs e)
    {
      ContextMenu ctx = (ContextMenu) sender;
      RFXtraForm form = (RFXtraForm) ctx.SourceControl;
      PopupMenu menu = ctx.Tag as PopupMenu;
      if( null != menu )
      {
        // Form location plus the last press offset. For example, a form at (100, 50) pressed at
        // (20, 30) opens the popup at (120, 80).
        // With no press recorded yet, the popup opens at the current cursor position.
        if( null == form.LastMouseClickArgs )
          menu.ShowPopup(Control.MousePosition);
        else
          menu.ShowPopup(new System.Drawing.Point(form.Location.X+form.LastMouseClickArgs.Location.X, form.Location.Y+form.LastMouseClickArgs.Y));
      }
    }
    #endregion
  }
}
