/*
 * Fills a connected area outward from an origin, as a bucket fill does. A public Fill records the
 * image size and origin colour, passes them to the continuation policy, then pops points from a
 * stack, hands each to a PixelAcceptor and pushes its four direct neighbours when they lie in the
 * image (and the tile, if set), were not visited yet and the policy agrees. The image overloads
 * keep the bitmap locked through BitmapDataHolder while filling. Per-fill state lives in fields,
 * so overlapping fills on one instance would share the stack and counters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// A flood filling utility.  (This is like the bucket fill tool in paint.)
/// </summary>
public class FloodFiller
{
    #region private class EmptyPixelProvider

    /// <summary>
    /// Reports a size but no pixel data: every pixel reads as Color.Empty.
    /// </summary>
    private class EmptyPixelProvider : PixelProvider
    {
        private Size m_bitmapSize;

        public EmptyPixelProvider(Size bitmapSize)
        {
            m_bitmapSize = bitmapSize;
        }

        public Color Get(int x, int y)
        {
            return Color.Empty;
        }

        public int Width { get { return m_bitmapSize.Width; } }

        public int Height { get { return m_bitmapSize.Height; } }

        public bool IsPixelWithinImage(int x, int y)
        {
            return x >= 0 && y >= 0 && x < m_bitmapSize.Width && y < m_bitmapSize.Height;
        }
    }

    #endregion

    private Stack<Point> m_stack = new Stack<Point>();
    private PixelVisitTracker m_pixelVisitTracker;
    private IFloodFillContinuationPolicy m_continuationPolicy;
    private Color m_originColor;
    private Point m_origin;
    private LogHelper m_logger = new LogHelper(typeof(FloodFiller));
    private int m_bmpWidth;
    private int m_bmpHeight;
    private bool m_cancelRequested;

    /// <summary>
    /// m_pixelVisitCount is reset only by the Fill overload taking a PixelAcceptorFactory, and
    /// m_pixelCheckCount is never reset, so both can add up over several fills.
    /// </summary>
    private int m_pixelVisitCount;
    private int m_pixelCheckCount;

    /// <summary>
    /// The tile tells us where we should paint: we constrain our action
    /// to the tile.
    /// </summary>
    private Rectangle m_tile;
    private Rectangle m_imageRect;

    public FloodFiller(IFloodFillContinuationPolicy continuationPolicy)
    {
        m_continuationPolicy = continuationPolicy;
    }

    /// <summary>
    /// An empty rectangle, the default, means no tile limit; otherwise a pixel must lie in both the
    /// tile and the image.
    /// </summary>
    public Rectangle Tile { set { m_tile = value; } }

    /// <summary>
    /// Only raises a flag the fill loop checks before each pop; Fill clears it on entry, so a
    /// Cancel issued before Fill starts has no effect.
    /// </summary>
    public void Cancel()
    {
        m_cancelRequested = true;
    }

    public IFloodFillContinuationPolicy ContinuationPolicy { get { return m_continuationPolicy; } }

    private void FillPixel(BitmapData bmd, Color newColor)
    {
        PixelProvider provider = new BitmapDataPixelProvider(bmd);
        PixelAcceptor acceptor = new SetColorPixelAcceptor(bmd, newColor);
        FillPixel(provider, acceptor);
    }

    private void FillPixel(PixelProvider pixelProvider, PixelAcceptor pixelAcceptor)
    {
        var current = new Point(0, 0);

        //w = 0, e = 0: but that's not really of interest currently as we
        //confine our operation to the tile rectangle.
        m_stack.Clear();
        m_stack.Push(m_origin);

        // A new tracker per fill, sized to the provider, so visits recorded by an earlier fill do
        // not block this one.
        m_pixelVisitTracker = new PixelVisitTracker(pixelProvider.Width, pixelProvider.Height);

        do
        {
            // Cancel leaves points on the stack. The next fill clears them before it starts.
            if (m_cancelRequested)
            {
                break;
            }

            current = m_stack.Pop();

            //Assume we should fill the pixel under consideration...
            pixelAcceptor.Put(current.X, current.Y);

            // Neighbours are pushed right, up, left, down; the stack is last-in first-out, so the
            // lower neighbour is handled first and the fill runs depth-first.
            PushIfShouldFillPixel(pixelProvider, pixelAcceptor, current.X + 1, current.Y);
            PushIfShouldFillPixel(pixelProvider, pixelAcceptor, current.X, current.Y - 1);
            PushIfShouldFillPixel(pixelProvider, pixelAcceptor, current.X - 1, current.Y);
            PushIfShouldFillPixel(pixelProvider, pixelAcceptor, current.X, current.Y + 1);

        } while (m_stack.Count > 0);
    }

    private void PushIfShouldFillPixel(PixelProvider pixelProvider, PixelAcceptor pixelAcceptor, int x, int y)
    {
        ++m_pixelCheckCount;

        bool pushPixel = false;

        if (IsPixelWithinImage(x, y))
        {
            // Only pixels that were not visited yet may be pushed onto the stack.
            // The visit is recorded right away to avoid additional refills.
            if (!m_pixelVisitTracker.AlreadyVisited(x, y))
            {
                ++m_pixelVisitCount;
                // Recording the visit before asking the policy means a rejected pixel is never
                // checked again and an accepted one cannot be pushed twice by two neighbours.
                m_pixelVisitTracker.RecordVisit(x, y);

                //Is it supposed to be filled?
                if (m_continuationPolicy.ShouldFill(x, y, pixelProvider, pixelAcceptor, m_pixelVisitTracker))
                {
                    pushPixel = true;
                }
            }
        }

        if (pushPixel)
        {
            m_stack.Push(new Point(x, y));
        }
    }

    private bool IsPixelWithinImage(int x, int y)
    {
        if (!m_tile.IsEmpty)
        {
            return m_tile.Contains(x, y) && m_imageRect.Contains(x, y);
        }
        else
        {
            return m_imageRect.Contains(x, y);
        }
    }

    private int PercentageOfTotalPixels(int pixelCount)
    {
        // Rounded percent of the whole image: 5000 pixels of a 200x100 image give 5000 / 20000 *
        // 100 = 25.
        return (int) Math.Round(pixelCount / ((m_bmpWidth*m_bmpHeight)*1f) * 100, 0);
    }

    public void Fill(PixelProvider pixelProvider, Point origin, PixelAcceptor pixelAcceptor)
    {
        m_bmpWidth = pixelProvider.Width;
        m_bmpHeight = pixelProvider.Height;
        m_imageRect = new Rectangle(0, 0, pixelProvider.Width, pixelProvider.Height);

        m_origin = origin;
        // The origin colour is read once here and given to the policy so it can compare candidates
        // with it.
        m_originColor = pixelProvider.Get(m_origin.X, m_origin.Y);

        m_continuationPolicy.SetOrigin(m_origin, m_originColor);
        m_cancelRequested = false;

        FillPixel(pixelProvider, pixelAcceptor);

        m_logger.LogDebugFormat("Filled from {0}.  Total pixels: {1:d}.  Checked {2:d} pixels ({3:d}%.  Visited {4:d} pixels ({5:d}%).", origin, m_bmpWidth*m_bmpHeight, m_pixelCheckCount, PercentageOfTotalPixels(m_pixelCheckCount), m_pixelVisitCount, PercentageOfTotalPixels(m_pixelVisitCount));
    }

    public Bitmap Fill(Image img, Point origin, Color fillColor)
    {
        // A SetColorPixelAcceptor is made over the locked data, so the fill colour is written into
        // the same pixels being read.
        return Fill(img, origin, new SetColorPixelAcceptor.Factory(fillColor));
    }

    public void Fill(Size bitmapSize, Point origin, PixelAcceptor pixelAcceptor)
    {
        // Every pixel reads as Color.Empty here, so only the policy and the tile limit how far the
        // fill spreads.
        Fill(new EmptyPixelProvider(bitmapSize), origin, pixelAcceptor);
    }

    public void Fill(Image img, Point origin, PixelAcceptor pixelAcceptor)
    {
        using (BitmapDataHolder holder = new BitmapDataHolder(img))
        {
            PixelProvider provider = new BitmapDataPixelProvider(holder.Data);
            Fill(provider, origin, pixelAcceptor);
        }
    }

    public Bitmap Fill(Image img, Point origin, PixelAcceptorFactory pixelAcceptorFactory)
    {
        m_pixelVisitCount = 0;
        m_origin = origin;

        Bitmap bitmap = null;
        using (BitmapDataHolder holder = new BitmapDataHolder(img))
        {
            PixelProvider provider = new BitmapDataPixelProvider(holder.Data);
            // The acceptor is built from the same locked data the provider reads, and
            // holder.Bitmap is taken before the holder is disposed.
            Fill(provider, origin, pixelAcceptorFactory.CreateFrom(holder.Data));
            bitmap = holder.Bitmap;
        }

        return bitmap;
    }

    /// <summary>
    /// The amount of pixels that were visited while the operation was running
    /// </summary>
    public int PixelsVisited { get { return m_pixelVisitCount; } }
}
}
