/*
 * Shows handouts as floating image panes and drives the Share, Stop Sharing and Remove ribbon
 * commands. A gallery click or a remote share calls ShowImageHandout, which opens one pane per
 * handout and tags the pane with its handout. FindHandoutForm later scans the owner's child forms
 * by that tag. When a pane gains focus, its gallery item becomes the command target, and the
 * buttons are enabled from its owner and shared state. SharedHandoutHandler receives this type's
 * events from ShareableObjectEventChannel and calls back into the controller to open, close or
 * remove panes and gallery items.
 */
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
  internal class HandoutController : IHandoutController
  {
    private readonly TypeUtility m_typeUtility;
    private readonly ValueUtility m_valueUtility;
    private readonly IHandoutGalleryManager m_handoutGalleryManager;
    private readonly IForm m_owner;
    /// <summary>
    /// Set when a pane gains focus and cleared when it loses focus.
    /// </summary>
    private ImagePane m_topmostImagePane = null;
    private readonly BarButtonItem m_barItemShare;
    private readonly BarButtonItem m_barItemStopSharing;
    private readonly BarButtonItem m_barItemRemove;
    /// <summary>
    /// Null unless the last reported handout belongs to the local participant; only
    /// FireAffordancesChanged assigns it.
    /// </summary>
    private IShareableObject m_commandTarget;

    readonly LogHelper m_logger = new LogHelper("Nortenia.CyvoBex.Handouts.HandoutController");

    public HandoutController(IForm owner, IHandoutGalleryManager handoutGalleryManager, ICyvoBexDAO dao)
    {
      m_typeUtility = new TypeUtility(m_logger);
      m_valueUtility = new ValueUtility(m_logger);
      m_owner = owner;
      m_handoutGalleryManager = handoutGalleryManager;
      // Gallery clicks arrive here and open the clicked handout's pane.
      m_handoutGalleryManager.RequestedOpenHandout += OnHandoutOpenRequested;
      ShareableObjectEventChannel.Default.Subscribe(CyvoBexObjectTypeEnum.Handout, new SharedHandoutHandler(this, dao));

      // All three buttons start disabled until a focused pane reports an owned handout.
      m_barItemShare = new BarButtonItem {Name = "m_barItemShare", Caption = "Share", Enabled = false};
      m_barItemShare.ItemClick += (sender, e) => ShareCommandTarget(true);
      m_barItemStopSharing = new BarButtonItem {Name = "m_barItemStopSharing", Caption = "Stop Sharing", Enabled = false};
      m_barItemStopSharing.ItemClick += (sender, e) => ShareCommandTarget(false);
      m_barItemRemove = new BarButtonItem
                          {
                            Name = "m_barItemRemove",
                            Caption = UIResources.str_Remove,
                            Glyph = UIResources.img_Delete_16x16,
                            LargeGlyph = UIResources.img_Delete_32x32,
                            Enabled = false
                          };
      m_barItemRemove.ItemClick += m_barItemRemove_ItemClick;
    }

    /// <summary>
    /// The Handouts page's commands, acting on the handout of the pane focused last.
    /// </summary>
    internal BarItem[] Commands
    {
      get { return new BarItem[] {m_barItemShare, m_barItemStopSharing, m_barItemRemove}; }
    }

    /// <summary>
    /// Locally started share and unshare are not handled by SharedHandoutHandler, so the table
    /// (game context) and the pane change here, as the handler changes them for the others; the
    /// channel then sends the action on.
    /// </summary>
    private void ShareCommandTarget(bool isShared)
    {
      var target = m_commandTarget;
      var objectRef = target.DomainObjectRef;
      target.IsShared = isShared;
      // The pane's sub caption is updated locally, matching the state just set on the target.
      DoWithHandoutForm(objectRef, form => ((ImagePane) form).SubCaption = isShared ? "Shared" : "Unshared");
      if (isShared)
      {
        ContextBroker.Current.GameContext.AddDomainObject(target.ResolvedObject);
        ShareableObjectEventChannel.Default.Share(objectRef, true);
      }
      else
      {
        ContextBroker.Current.GameContext.RemoveDomainObject(objectRef);
        ShareableObjectEventChannel.Default.StopSharing(objectRef, true);
      }
      // Re-reads IsShared, so after a Share the Share button turns off and Stop Sharing turns on.
      FireAffordancesChanged(target);
    }

    /// <summary>
    /// Removed as the character gallery's Remove does: SharedHandoutHandler takes the gallery item
    /// and the pane away and asks for the delete.
    /// </summary>
    private void m_barItemRemove_ItemClick(object sender, ItemClickEventArgs e)
    {
      ShareableObjectEventChannel.Default.Remove(m_commandTarget.DomainObjectRef, true);
      // Passing null clears the command target and disables all three buttons.
      FireAffordancesChanged(null);
    }

    private void RemoveFromGallery(DomainObjectRef objectRef)
    {
      m_handoutGalleryManager.RemoveGalleryItem(objectRef);
    }

    private void OpenFromGallery(DomainObjectRef objectRef)
    {
      var shareableObject = m_handoutGalleryManager.FindGalleryItemByRef(objectRef);
      // The pane's shared state comes from the gallery item, not from the handout.
      ShowImageHandout(shareableObject.ExtractResolvedObject<Handout>(), shareableObject.IsShared);
    }

    private void OnHandoutOpenRequested(object sender, ObjectEventArgs<IShareableObject> e)
    {
      ShowImageHandout(e.Object.ExtractResolvedObject<Handout>(), e.Object.IsShared);
    }

    public void ShowImageHandout(Handout handout, bool isShared)
    {
      // Each guard returns when WarnIfNull reports its value as null, so a handout without an
      // image opens no pane.
      if (m_valueUtility.WarnIfNull(handout, "handout"))
        return;
      if (m_valueUtility.WarnIfNull(handout.Content, "handout.Content"))
        return;
      if (m_valueUtility.WarnIfNull(handout.Content.Value, "handout.Content.Value"))
        return;
      // The wrapper is only a way to reach the handout's reference; an already open pane is
      // brought to the front, so each handout gets at most one pane.
      if (IsOpenBringToFront(new ShareableDomainObject(handout)))
        return;
      var imagePane = new ImagePane(handout.ContentValue, handout.Name);
      // These subscriptions are undone in imagePane_Closed.
      handout.ContentChanged += handout_ContentChanged;
      imagePane.GotFocus += imagePane_GotFocus;
      imagePane.LostFocus += imagePane_LostFocus;
      // The tag is how FindHandoutForm and GetTopmostSharableObject map a pane back to its
      // handout.
      imagePane.Tag = handout;

      // Only the owner sees the shared-state sub caption and receives the popup menu.
      if (Equals(handout.OwningParticipant.Id, Participant.LocalParticipant.Id))
      {
        imagePane.SubCaption = isShared ? "Shared" : "Unshared";
        imagePane.PopupMenu = CreateContextMenu();
      }
      imagePane.Closed += imagePane_Closed;
      imagePane.Show(m_owner);
    }

    private void handout_ContentChanged(object sender, EventArgs e)
    {
      var handout = m_typeUtility.WarnIfNotType<Handout>(sender);
      if (null == handout)
        return;
      // Panes are located by the handout's reference, not by object identity.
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

    private void imagePane_Closed(object sender, EventArgs e)
    {
      var imagePane = (ImagePane) sender;
      // Detaches every subscription to the handout and the pane before disposing, so a later
      // content change does not reach a disposed pane.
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
      // Only the pane is cleared here; m_commandTarget keeps its value, so ribbon clicks still act
      // on the handout.
      m_topmostImagePane = null;
    }

    private void imagePane_GotFocus(object sender, EventArgs e)
    {
      m_topmostImagePane = m_typeUtility.RequireType<ImagePane>(sender);
      var shareableImage = GetTopmostSharableObject();
      FireAffordancesChanged(shareableImage);
    }

    /// <summary>
    /// The commands act on the reported handout, kept when the pane loses focus to the ribbon; they
    /// are offered only to the handout's owner, Share and Stop Sharing as it is shared or not.
    /// </summary>
    private void FireAffordancesChanged(IShareableObject shareableImage)
    {
      // Example: a focused pane whose gallery item is owned by another participant gives a null
      // target and all buttons disabled. An owned, unshared item enables Share and Remove.
      m_commandTarget = null != shareableImage && Equals(shareableImage.OwnerParticipantId, Participant.LocalParticipant.Id) ? shareableImage : null;
      m_barItemShare.Enabled = null != m_commandTarget && !m_commandTarget.IsShared;
      m_barItemStopSharing.Enabled = null != m_commandTarget && m_commandTarget.IsShared;
      m_barItemRemove.Enabled = null != m_commandTarget;
    }

    /// <summary>
    /// The pane's tag is its handout; the shareable object is the handout's gallery item.
    /// </summary>
    public IShareableObject GetTopmostSharableObject()
    {
      if (null != m_topmostImagePane)
      {
        var handout = m_topmostImagePane.Tag as Handout;
        // Null when the pane has no handout tag or the handout has no gallery item.
        return null == handout ? null : m_handoutGalleryManager.FindGalleryItemByRef(handout.Ref);
      }
      return null;
    }

    private IForm FindHandoutForm(DomainObjectRef domainObjectRef)
    {
      // A linear scan of the owner's child forms; forms not tagged with a Handout are skipped.
      foreach (var form in m_owner.ChildForms)
      {
        if (null == form.Tag)
          continue;
        var handout = form.Tag as Handout;
        if (null == handout)
          continue;
        // Besides equal references, a match also holds when either URI ends with the other, for
        // example "a/h1" and "h1".
        if (Equals(handout.Ref, domainObjectRef) || handout.Ref.URI.EndsWith(domainObjectRef.URI) || domainObjectRef.URI.EndsWith(handout.Ref.URI))
        {
          return form;
        }
      }
      return null;
    }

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
      // Does nothing when no pane for the reference is open.
      DoWithHandoutForm(handoutRef, form => form.Close());
    }

    private class SharedHandoutHandler : ISharedObjectHandler
    {
      private readonly HandoutController m_controller;
      private readonly ICyvoBexDAO m_dao;

      public SharedHandoutHandler(HandoutController controller, ICyvoBexDAO dao)
      {
        m_controller = controller;
        m_dao = dao;
      }

      /// <summary>
      /// Shares started locally were already applied by ShareCommandTarget, so only remote shares
      /// load the handout, add it to the table and open its pane as shared.
      /// </summary>
      public void Shared(DomainObjectRef objectRef, bool isLocallyInitiated)
      {
        if (isLocallyInitiated)
          return;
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
        // A remote unshare only removes the handout from the table; an open pane stays open.
        ContextBroker.Current.GameContext.RemoveDomainObject(objectRef);
      }

      public void Removed(DomainObjectRef objectRef, bool isLocallyInitiated)
      {
        // Runs for local and remote removals alike: removes the gallery item, closes the pane,
        // then requests the delete.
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
