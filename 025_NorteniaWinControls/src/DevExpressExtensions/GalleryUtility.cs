/*
 * Builds and fills DevExpress galleries from ImageResource sequences. LoadGallery replaces all
 * groups in one batched update, while AddItem places each resource in the group whose caption
 * matches the resource's Group and creates that group when needed. CreateResourceGallery returns a
 * gallery bar item that starts disabled. LoadGalleryResources runs a loader on a background
 * worker, then fills the gallery and enables the item once loading succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using System.Collections;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public static class GalleryUtility
  {
    public delegate IEnumerable<ImageResource> ResourceLoader();

    public static void LoadGallery( BaseGallery gallery, IEnumerable<ImageResource> resources )
    {
      // Batching defers repainting until every item is added.
      gallery.BeginUpdate();
      var groups = gallery.Groups;
      // Clearing first makes each call a full replacement rather than an append.
      groups.Clear();
      foreach( var resource in resources )
      {
        AddItem( groups, resource );
      }
      gallery.EndUpdate();
    }

    internal static void AddItem( GalleryItemGroupCollection groups, ImageResource rc )
    {
      var group = GetGroup( groups, rc.Group );

      // The gallery shows a copy scaled to its ImageSize, and the unscaled thumbnail serves as the
      // hover image.
      var gl = new Bitmap( rc.Thumbnail, group.Gallery.ImageSize );
      // The resource itself becomes the Tag, which GalleryManager later casts to T and passes to
      // the drag callback. The -1 indices make the item use the given images rather than an image
      // list.
      var itm = new GalleryItem( gl, rc.Thumbnail, rc.Name, null, -1, -1, rc, rc.HoverText );
      group.Items.Add( itm );
    }

    public static GalleryItemGroup GetGroup( GalleryItemGroupCollection groups, string groupName )
    {
      // Null and empty names both map to the empty caption, so untitled resources share a single
      // group.
      if( string.IsNullOrEmpty( groupName ) )
      {
        groupName = string.Empty;
      }
      // Linear search returns the first group with an exactly equal caption; e.g. "Trees" matches
      // "Trees" but not "trees", which gets a group of its own.
      foreach( GalleryItemGroup group in groups )
      {
        if( group.Caption == groupName )
        {
          return group;
        }
      }

      var newGroup = new GalleryItemGroup();
      newGroup.Caption = groupName;
      groups.Add( newGroup );

      return newGroup;
    }

    public static void GalleryCommonInit( RibbonGalleryBarItem galleryBarItem )
    {
      SuppressDoubleHover( galleryBarItem );
      galleryBarItem.Gallery.InitDropDownGallery += Gallery_InitDropDownGallery;
    }

    public static void SuppressDoubleHover( RibbonGalleryBarItem galleryBarItem )
    {
      // Hover images are off from a click until the pointer leaves the item, so the hover preview
      // does not pop up again over the item just clicked.
      galleryBarItem.GalleryItemClick += ( c, e ) => ( galleryBarItem.Gallery ).AllowHoverImages = false;
      galleryBarItem.GalleryItemLeave += ( c, e ) => ( galleryBarItem.Gallery ).AllowHoverImages = true;
    }

    private static void Gallery_InitDropDownGallery( object sender, InplaceGalleryEventArgs e )
    {
      // Only the drop-down popup gets group captions and two-way resizing; the inline gallery
      // keeps ShowGroupCaption false.
      e.PopupGallery.SizeMode = GallerySizeMode.Both;
      e.PopupGallery.ShowGroupCaption = true;
    }

    public static RibbonGalleryBarItem CreateResourceGallery( string name, string caption, int rowCount, int columnCount,
                                                              int inGallerySize, int hoverSize, GalleryItemClickEventHandler onClick )
    {
      var galleryBarItem = new RibbonGalleryBarItem();
      galleryBarItem.Name = name;
      galleryBarItem.Caption = caption;
      // The item stays disabled until LoadGalleryResources has filled the gallery successfully.
      galleryBarItem.Enabled = false;
      var gallery = galleryBarItem.Gallery;
      gallery.AllowHoverImages = true;
      gallery.CheckDrawMode = CheckDrawMode.Never;
      gallery.ColumnCount = columnCount;
      gallery.RowCount = rowCount;
      gallery.ShowGroupCaption = false;

      gallery.InitDropDownGallery += Gallery_InitDropDownGallery;

      gallery.HoverImageSize = new Size( hoverSize, hoverSize );
      gallery.ImageSize = new Size( inGallerySize, inGallerySize );

      SuppressDoubleHover( galleryBarItem );

      if( null != onClick )
        galleryBarItem.GalleryItemClick += onClick;

      return galleryBarItem;
    }

    public static void LoadGalleryResources(
      string resourceName,
      RibbonGalleryBarItem galleryBarItem,
      ResourceLoader resourceLoader, CommonInterfaces.ILogHelper logger )
    {
      try
      {
        var stopwatch = new StopwatchObserver( logger );
        stopwatch.Start( "LoadGalleryResources(" + resourceName + ")" );

        // Written on the worker thread and read in the completion handler, which runs only after
        // DoWork has finished.
        IEnumerable<ImageResource> imageResources = null;
        // The original hint is restored after loading, whether it succeeds or fails.
        var startingHint = galleryBarItem.Hint;

        galleryBarItem.Enabled = false;
        galleryBarItem.Hint = "Loading " + resourceName + "...";
        var worker = new System.ComponentModel.BackgroundWorker();
        worker.DoWork += ( c, e ) =>
                         {
                           // The loader runs off the calling thread; any exception it throws
                           // arrives as e.Error in the completion handler.
                           imageResources = resourceLoader();
                         };

        worker.RunWorkerCompleted += ( c, e ) =>
                                     {
                                       stopwatch.Observe(resourceName + " resources loaded.  Loading into gallery...");
                                       // Runs even if the loader threw; the catch below does not
                                       // cover this handler, so a loader error is logged here.
                                       if( e.Error != null )
                                       {
                                         logger.LogError( "Error in LoadGalleryResources(" + resourceName + ").", e.Error );
                                         galleryBarItem.Hint = startingHint;
                                         // After a failed load, the item stays disabled and the
                                         // gallery keeps its previous contents.
                                         return;
                                       }
                                       LoadGallery( galleryBarItem.Gallery, imageResources );
                                       galleryBarItem.Hint = startingHint;
                                       galleryBarItem.Enabled = true;
                                       stopwatch.Observe( "LoadGalleryResources(" + resourceName + ") complete" );
                                       PerfCollector.Default.Add( stopwatch.Stop() );
                                     };

        worker.RunWorkerAsync();
      }
      catch( Exception e )
      {
        // Catches only failures while setting up and starting the worker, not errors raised later
        // by the loader or the completion handler.
        logger.LogError( "Error in LoadGalleryResources(" + resourceName + ").", e );
      }
    }
  }
}
