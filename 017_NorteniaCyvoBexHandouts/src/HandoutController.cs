using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.WinControls.DevExpressExtensions;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.UICommon;

namespace Nortenia.CyvoBex.Handouts
{
  /// <summary>
  /// Opens handouts in ImagePane windows owned by the main form, keeps them current, and reacts to
  /// share, unshare, remove, open and close notifications for handouts.
  /// </summary>
  internal class HandoutController : IHandoutController
  {
    private readonly TypeUtility m_typeUtility;
    private readonly ValueUtility m_valueUtility;
    private readonly IHandoutGalleryManager m_handoutGalleryManager;
    private readonly IForm m_owner;
    private ImagePane m_topmostImagePane = null;

    readonly LogHelper m_logger = new LogHelper("Nortenia.CyvoBex.Handouts.HandoutController");

    public HandoutController(IForm owner, IHandoutGalleryManager handoutGalleryManager, ICyvoBexDAO dao)
    {
      m_typeUtility = new TypeUtility(m_logger);
      m_valueUtility = new ValueUtility(m_logger);
      m_owner = owner;
      m_handoutGalleryManager = handoutGalleryManager;
      m_handoutGalleryManager.RequestedOpenHandout += OnHandoutOpenRequested;
      ShareableObjectEventChannel.Default.Subscribe(CyvoBexObjectTypeEnum.Handout, new SharedHandoutHandler(this, dao));
    }

    private void RemoveFromGallery(DomainObjectRef objectRef)
    {
      m_handoutGalleryManager.RemoveGalleryItem(objectRef);
    }

    private void OpenFromGallery(DomainObjectRef objectRef)
    {
      var shareableObject = m_handoutGalleryManager.FindGalleryItemByRef(objectRef);
      ShowImageHandout(shareableObject.ExtractResolvedObject<Handout>(), shareableObject.IsShared);
    }

    private void OnHandoutOpenRequested(object sender, ObjectEventArgs<IShareableObject> e)
    {
      ShowImageHandout(e.Object.ExtractResolvedObject<Handout>(), e.Object.IsShared);
    }

    /// <summary>
    /// Null handout, content or image only logs a warning and opens nothing.
    /// </summary>
    public void ShowImageHandout(Handout handout, bool isShared)
    {
      if (m_valueUtility.WarnIfNull(handout, "handout"))
        return;
      if (m_valueUtility.WarnIfNull(handout.Content, "handout.Content"))
        return;
      if (m_valueUtility.WarnIfNull(handout.Content.Value, "handout.Content.Value"))
        return;
      var imagePane = new ImagePane(handout.ContentValue, handout.Name);
      // Each pane subscribes once per open; imagePane_Closed removes the subscription, so a closed
      // pane stops receiving updates.
      handout.ContentChanged += handout_ContentChanged;
      imagePane.GotFocus += imagePane_GotFocus;
      imagePane.LostFocus += imagePane_LostFocus;
      // The tag links the window to its handout; FindHandoutForm relies on it to locate the pane
      // again.
      imagePane.Tag = handout;

      // Only the local owner's panes get the share status caption and the context menu.
      if (Equals(handout.OwningParticipant.Id, Participant.LocalParticipant.Id))
      {
        imagePane.SubCaption = isShared ? "Shared" : "Unshared";
        imagePane.PopupMenu = CreateContextMenu();
      }
      imagePane.Closed += imagePane_Closed;
      imagePane.Show(m_owner);
    }

    /// <summary>
    /// Refreshes the open pane showing the handout whose content changed, with a fresh copy of the
    /// image.
    /// </summary>
    private void handout_ContentChanged(object sender, EventArgs e)
    {
      var handout = m_typeUtility.WarnIfNotType<Handout>(sender);
      if (null == handout)
        return;
      var imagePane = FindImagePaneWithHandout(handout);
      if (m_valueUtility.WarnIfNull(imagePane, "imagePane"))
        return;
      imagePane.Image = handout.ContentValue;
    }

    private ImagePane FindImagePaneWithHandout(Handout handout)
    {
      return FindHandoutForm(handout.Ref) as ImagePane;
    }

    private PopupMenu CreateContextMenu()
    {
      return null;
    }

    private bool IsOpenBringToFront(IShareableObject handout)
    {
      var form = FindHandoutForm(handout.DomainObjectRef);
      if (null != form)
      {
        form.BringToFront();
      }
      return (null != form);
    }

    /// <summary>
    /// Unhooks both events before disposing, so the handout no longer holds a reference to this
    /// controller through a closed pane.
    /// </summary>
    private void imagePane_Closed(object sender, EventArgs e)
    {
      var imagePane = (ImagePane) sender;
      imagePane.Closed -= imagePane_Closed;
      var handout = m_typeUtility.WarnIfNotType<Handout>(imagePane.Tag);
      if (null != handout)
      {
        handout.ContentChanged -= handout_ContentChanged;
      }
      imagePane.Dispose();
    }

    private void imagePane_LostFocus(object sender, EventArgs e)
    {
      m_topmostImagePane = null;
    }

    /// <summary>
    /// Records the focused pane so GetTopmostSharableObject can answer for it until focus is lost.
    /// </summary>
    private void imagePane_GotFocus(object sender, EventArgs e)
    {
      m_topmostImagePane = m_typeUtility.RequireType<ImagePane>(sender);
      var shareableImage = m_topmostImagePane.Tag as IShareableObject;
      FireAffordancesChanged(shareableImage);
    }

    private void FireAffordancesChanged(IShareableObject shareableImage)
    {
    }

    public IShareableObject GetTopmostSharableObject()
    {
      if (null != m_topmostImagePane)
      {
        return m_topmostImagePane.Tag as IShareableObject;  
      }
      return null;
    }

    /// <summary>
    /// Matches by equal refs, or when either URI ends with the other, so a relative and an absolute
    /// URI for the same handout both match. Returns the first matching child form, or null.
    /// </summary>
    private IForm FindHandoutForm(DomainObjectRef domainObjectRef)
    {
      foreach (var form in m_owner.ChildForms)
      {
        if (null == form.Tag)
          continue;
        var handout = form.Tag as Handout;
        if (null == handout)
          continue;
        if (Equals(handout.Ref, domainObjectRef) || handout.Ref.URI.EndsWith(domainObjectRef.URI) || domainObjectRef.URI.EndsWith(handout.Ref.URI))
        {
          return form;
        }
      }
      return null;
    }

    /// <summary>
    /// Returns whether a matching form was found and the action run.
    /// </summary>
    private bool DoWithHandoutForm(DomainObjectRef handoutRef, Action<IForm> action)
    {
      var form = FindHandoutForm(handoutRef);
      if (null != form)
      {
        action(form);
        return true;
      }
      return false;
    }

    internal void CloseImage(DomainObjectRef handoutRef)
    {
      DoWithHandoutForm(handoutRef, form => form.Close());
    }

    /// <summary>
    /// Receives handout share events from the channel; events started locally are ignored for share
    /// and unshare because the local UI already handled them.
    /// </summary>
    private class SharedHandoutHandler : ISharedObjectHandler
    {
      private readonly HandoutController m_controller;
      private readonly ICyvoBexDAO m_dao;

      public SharedHandoutHandler(HandoutController controller, ICyvoBexDAO dao)
      {
        m_controller = controller;
        m_dao = dao;
      }

      public void Shared(DomainObjectRef objectRef, bool isLocallyInitiated)
      {
        if (isLocallyInitiated)
          return;
        // A handout shared by someone else is loaded, added to the game, then opened right away as
        // shared.
        m_dao.Find<Handout>(objectRef, delegate(Handout handout)
                                         {
                                           ContextBroker.Current.GameContext.AddDomainObject(handout);
                                           m_controller.ShowImageHandout(handout, true);
                                         });
      }

      public void Unshared(DomainObjectRef objectRef, bool isLocallyInitiated)
      {
        if (isLocallyInitiated)
          return;
        ContextBroker.Current.GameContext.RemoveDomainObject(objectRef);
      }

      /// <summary>
      /// Removal runs for local and remote requests alike: gallery item first, then any open pane,
      /// then the delete request.
      /// </summary>
      public void Removed(DomainObjectRef objectRef, bool isLocallyInitiated)
      {
        m_controller.RemoveFromGallery(objectRef);
        m_controller.CloseImage(objectRef);
        UserActionChannel.FireRequestedDeleteDomainObject(this, objectRef);
      }

      public void Closed(DomainObjectRef objectRef, bool isLocallyInitiated)
      {
        m_controller.CloseImage(objectRef);
      }

      public void Opened(DomainObjectRef objectRef, bool isLocallyInitiated)
      {
        m_controller.OpenFromGallery(objectRef);
      }
    }
  }
}
