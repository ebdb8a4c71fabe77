/*
 * Plugs handouts into the application in two steps. Initialize registers persistence and message
 * handling, and ConnectToUI builds the UI; ConnectToUI relies on the DAO that Initialize stored,
 * so Initialize must run first. ConnectToUI creates the gallery manager and the controller, puts
 * the controller's commands on the Handouts page, and registers a mediator that creates new
 * handouts and adds loaded ones to the gallery. AddHandoutToUX merges a handout into an existing
 * gallery item that has the same reference. Otherwise it adds a new unshared item whose thumbnail
 * follows the handout's content.
 */
using System;
using System.Drawing;
using DevExpress.XtraBars.Ribbon;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.UICommon;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Common.V1;

namespace Nortenia.CyvoBex.Handouts
{
  public class HandoutModule : IAppModule
  {
    readonly LogHelper m_logger = new LogHelper("Nortenia.CyvoBex.Handouts");
    readonly TypeUtility m_typeUtility = new TypeUtility("Nortenia.CyvoBex.Handouts");
    private IContentResolver m_contentResolver;
    private IMessenger m_messenger;
    private ICyvoBexDAO m_dao;
    private IHandoutGalleryManager m_handoutGalleryManager;
    private const string LogName = "Nortenia.CyvoBex.Handouts";

    private IHandoutController m_handoutController;

    public void Initialize(IContentStore contentStore, IContentResolver contentResolver, ICyvoBexDAO dao, IMessenger messenger)
    {
      m_contentResolver = contentResolver;
      m_dao = dao;
      m_messenger = messenger;

      // Loaded records pass through HandoutDataConverter; CreateHandoutPlaceholder supplies an
      // object for a reference that is not yet loaded.
      dao.RegisterHandler(CyvoBexObjectTypeEnum.Handout, new DomainObjectIOHandler<Handout, HandoutData>(new HandoutDataConverter(contentResolver), "http://xml.cyvobex.com/Common/v1", CreateHandoutPlaceholder));
      m_messenger.ActionRegistry.RegisterActionFactories(ContentActionMessage.CreateConverter(m_contentResolver, m_dao));
    }

    private static Handout CreateHandoutPlaceholder(DomainObjectRef objectref)
    {
      var handout = new Handout(objectref);
      handout.Log("Created placeholder.");
      return handout;
    }

    public void ConnectToUI(IMDIManager mdiManager, IUIThemeController themeController, RibbonControl ribbon, IGame game)
    {
      m_handoutGalleryManager = new HandoutRibbonFactory(m_dao, game);
      var owner = ribbon.FindForm() as IForm;
      var handoutController = new HandoutController(owner, m_handoutGalleryManager, m_dao);
      m_handoutController = handoutController;
      // The controller's commands sit between the add button and the gallery.
      m_handoutGalleryManager.AddToRibbon(ribbon, handoutController.Commands);
      DomainObjectMediator.Register(CyvoBexObjectTypeEnum.Handout, new DomainObjectMediator(CreateHandout, AddHandoutToUX));
    }

    private static IDomainObject CreateHandout()
    {
      // A new handout is owned by the local participant, so it gets the owner-only commands.
      return new Handout(Guid.NewGuid().ToString(), "unnamed", Participant.LocalParticipant);
    }

    private void AddHandoutToUX(IDomainObject domainObject, bool isInitialLoad)
    {
      if (!EnumUtility.Is<CyvoBexObjectTypeEnum>(domainObject.LogicalTypeName, CyvoBexObjectTypeEnum.Handout))
        return;
      // With an existing item, an unresolved one takes this object as is, and a resolved one
      // merges it through UpdateFrom, which reaches Handout.UpdateTypeSpecificState. Either way,
      // no second item is added.
      var existingItem = m_handoutGalleryManager.FindGalleryItemByRef(domainObject.Ref);
      if (null != existingItem)
      {
        m_logger.LogDebugFormat("Loading handout into gallery and found an existing item referring to the same domain object, {0}.", domainObject.Ref);
        var existingDomainObj = existingItem.ResolvedObject;
        if (null == existingDomainObj)
        {
          m_logger.LogDebugFormat("Existing item in handout gallery has not yet resolved the handout reference.  Set it to the newly added one, {0}.", domainObject.Ref);
          existingItem.ResolvedObject = domainObject;
          return;
        }
        else
        {
          m_logger.LogDebugFormat("Existing item in handout gallery has already resolved the handout reference.  Update it with the newly added one, {0}.", domainObject.Ref);
          existingDomainObj.UpdateFrom(domainObject);
          return;
        }
      }
      var incoming = m_typeUtility.RequireType<Handout>(domainObject);
      var shareable = new ShareableDomainObject(domainObject.Ref)
      {
        IsShared = false,
        ResolvedObject = domainObject
      };
      // The thumbnail is set before the item joins the gallery.
      UpdateContent(incoming, shareable);
      m_handoutGalleryManager.AddGalleryItem(shareable);
    }

    private void UpdateContent(Handout incoming, ShareableDomainObject shareable)
    {
      // ValueChanged covers edits to the current content object, and ContentChanged covers its
      // replacement.
      UpdateThumbnails(incoming.Content, shareable);
      if (null != incoming.Content)
      {
        incoming.Content.ValueChanged += delegate
        {
          UpdateThumbnails(incoming.Content, shareable);
        };
      }
      incoming.ContentChanged += delegate
      {
        UpdateThumbnails(incoming.Content, shareable);
      };
    }

    private void UpdateThumbnails(Content<Image> content, ShareableDomainObject shareable)
    {
      m_logger.LogDebugFormat("Updating handout thumnails for {0}.", shareable);
      // Without content or an image, the thumbnail is left as it is.
      if (null == content || null == content.Value)
        return;
      // The thumbnail is bounded by the 150 by 150 hover size.
      var thumbnailContent = new TransientContent<Image>(BitmapUtility.BoundSize(content.Value, m_handoutGalleryManager.HoverImageSize, true), true);
      shareable.SetThumbnailContent(thumbnailContent);
    }
  }
}
