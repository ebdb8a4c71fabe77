/*
 * Builds the Handouts ribbon page and its image gallery, and keeps gallery items in step with
 * handouts. AddToRibbon must run before the other gallery methods, because it creates the gallery
 * they use. The add button loads an image file, stores it as a resource, then creates, saves and
 * adds a handout to the game and the gallery. A gallery click raises RequestedOpenHandout with the
 * clicked item's shareable object, and a hover is only logged.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.IO;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.UICommon;
using Nortenia.WinControls.DevExpressExtensions;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Handouts.Properties;

namespace Nortenia.CyvoBex.Handouts
{
  public class HandoutRibbonFactory : IHandoutGalleryManager
  {
    /// <summary>
    /// Both sizes are square: 42 pixels in the gallery and 150 in the hover bubble.
    /// </summary>
    private const int galleryImageSize = 42;
    private const int hoverImageSize = 150;
    private IDomainObjectGallery m_imageHandoutGallery;
    private readonly ICyvoBexDAO m_dao;
    private readonly IGame m_game;

    public event EventHandler<ObjectEventArgs<IShareableObject>> RequestedOpenHandout;

    public HandoutRibbonFactory(ICyvoBexDAO dao, IGame game)
    {
      m_dao = dao;
      m_game = game;
    }

    public Size GalleryImageSize
    {
      get { return new Size(galleryImageSize, galleryImageSize); }
    }

    public Size HoverImageSize
    {
      get { return new Size(hoverImageSize, hoverImageSize); }
    }

    public void AddToRibbon(RibbonControl ribbon, params BarItem[] commands)
    {
      var btnAddImageHandout = new BarButtonItem
                                 {
                                   Name = "surface_btnAddImageHandout",
                                   Caption = UIResources.str_AddHandout_Caption,
                                   Glyph = UIResources.img_AddImage_16x16,
                                   LargeGlyph = UIResources.img_AddImage_32x32,
                                 };

      btnAddImageHandout.ItemClick += OnAddImageHandout;
      var barItemImageHandoutGallery = CreateGallery();
      var grpHandoutsImages = new RibbonPageGroup
                               {
                                 Name = "grp_HandoutsImages",
                                 Text = UIResources.str_HandoutsImagesGroup_Caption,
                                 ShowCaptionButton = false
                               };
      // With the controller's three commands this gives five items: the add button, Share, Stop
      // Sharing, Remove, then the gallery.
      var items = new BarItem[] {btnAddImageHandout}.Concat(commands).Concat(new BarItem[] {barItemImageHandoutGallery}).ToArray();
      grpHandoutsImages.ItemLinks.AddRange(items);
      // Each item is linked into the page group and also registered with the ribbon.
      ribbon.Items.AddRange(items);

      var page = new RibbonPage(UIResources.str_Handouts_Caption) {MergeOrder = 300};
      page.Groups.AddRange(new []{grpHandoutsImages});
      ribbon.Pages.Add(page);
      // The gallery wrapper is created after the page is added, and its click and hover handlers
      // are attached to it.
      m_imageHandoutGallery = new DomainObjectGallery(ribbon, barItemImageHandoutGallery, CyvoBexObjectTypeEnum.Handout);
      m_imageHandoutGallery.ItemClicked += m_imageHandoutGallery_ItemClicked;
      m_imageHandoutGallery.ItemHovered += m_imageHandoutGallery_ItemHovered;
    }

    private static void m_imageHandoutGallery_ItemHovered(object sender, ObjectEventArgs<GalleryItemInfo> e)
    {
      m_logger.LogDebugFormat("Hovered image handout {0} - {1}", e.Object.ShareableObject.Caption, e.Object.ShareableObject.DomainObjectRef.URI);
    }

    private void m_imageHandoutGallery_ItemClicked(object sender, ObjectEventArgs<GalleryItemInfo> e)
    {
      // Forwards the clicked item's shareable object to the controller.
      EventUtility.FireEventWithObject(RequestedOpenHandout, this, e.Object.ShareableObject);
    }

    readonly static LogHelper m_logger = new LogHelper(typeof(HandoutRibbonFactory));

    private static RibbonGalleryBarItem CreateGallery()
    {
      return GalleryUtility.CreateResourceGallery("barItemImageHandoutGallery", UIResources.str_Handouts_Caption, -1, 18, galleryImageSize, hoverImageSize, null);
    }

    private void OnAddImageHandout(object sender, ItemClickEventArgs e)
    {
      string fileName;
      // The image is limited by the MaxImageHandoutDimensions and MaxImageHandoutBytes settings; a
      // null bitmap adds nothing.
      var bitmap = DialogUtility.GetBitmapFromFile("an image handout", Settings.Default.MaxImageHandoutDimensions, Settings.Default.MaxImageHandoutBytes, true, false, out fileName);

      if (null != bitmap)
      {
        IFileInfo file = new PhysicalFileInfo(fileName);
        AddImageHandout(bitmap, file);
      }
    }

    public bool AddGalleryItem(IShareableObject handout)
    {
      return m_imageHandoutGallery.Add(handout);
    }

    private void AddImageHandout(Bitmap handoutImage, IFileInfo file)
    {
      var contentType = ContentType.FromFile(file);
      // The file is stored through DAOBroker's DAO, while the handout itself is saved through
      // m_dao.
      var contentSpec = DAOBroker.CyvoBexDAO.StoreLocalFileResource(contentType, CyvoBexObjectTypeEnum.Image, file);

      var content = new Content<Image>(contentSpec, handoutImage);
      // The name is the file name without its extension, so "map.png" becomes "map"; this
      // constructor leaves the owner null.
      var handout = new Handout(Guid.NewGuid().ToString(), FileUtility.NameWithoutExtension(file.SimpleName)) { Content = content };
      m_dao.Save(handout);
      m_game.AddDomainObject(handout, false);
      m_logger.LogDebugFormat("Created new handout: {0} ({1})", handout.Name, handout.Id);
      var shareableObject = new ShareableDomainObject(handout) { Caption = handout.Name };
      // Here the thumbnail is the full-size content, unlike HandoutModule, which bounds it to the
      // hover size.
      shareableObject.SetThumbnailContent(content);
      m_imageHandoutGallery.Add(shareableObject);
    }

    public IShareableObject FindGalleryItemByRef(DomainObjectRef domainObjectRef)
    {
      var item = m_imageHandoutGallery.FindGalleryItemByRef(domainObjectRef);
      // Null when the gallery has no item for the reference.
      if (null == item)
        return null;
      return item.ShareableObject;
    }

    public void RemoveGalleryItem(DomainObjectRef domainObjectRef)
    {
      m_imageHandoutGallery.Remove(domainObjectRef);
    }
  }
}
