/*
 * Abstraction of a window that can also serve as an IWin32Window owner and be disposed. It can be
 * shown modelessly or modally with an optional owner, hidden, brought to front or closed. It
 * raises Closing, Closed, FormClosed, visibility, resize, shown and load events, and exposes a
 * dispatcher, its child forms and basic appearance properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.UI
{
   public interface IForm : IWin32Window, IDisposable
   {
      void Hide();
      void ShowForm();
      void ShowForm(IWin32Window owner);
      void BringToFront();
      DialogResult ShowFormAsDialog();
      DialogResult ShowFormAsDialog(IWin32Window owner);
      void Close();

      //Event handlers
      event CancelEventHandler Closing;
      event EventHandler Closed;
      event FormClosedEventHandler FormClosed;

      event EventHandler VisibleChanged;
      event EventHandler Shown;
      event EventHandler Resize;

      IThreadDispatcher Dispatcher { get; }

      //Characteristics
      bool Visible { get; set; }
      Size Size { get; set; }

      Object Tag { get; set; }

      IEnumerable<IForm> ChildForms { get; }

      double Opacity { get; set; }
      bool ShowInTaskbar { get; set; }
      event EventHandler Load;
   }
}
