/*
 * Builds a quadtree over a mask's area and marks every node whose rectangle holds at least one set
 * mask pixel, so an unmasked node means no pixel in its rectangle is set. Construction first
 * splits the area recursively, then pushes each set pixel down from the root.
 */
using System;
using System.Drawing;

namespace Nortenia.Commons.Graphic
{
  public class BitmapMaskTree
  {
    private BitmapMask m_mask;
    private Node m_root;

    public BitmapMaskTree( BitmapMask mask )
    {
      m_mask = mask;

      m_root = BuildTreeNode( 0, 0, mask.Width, mask.Height );

      EvaluateMask( m_root );
    }

    private Node BuildTreeNode( int x0, int y0, int width, int height )
    {
      Node node = new Node( new Rectangle( x0, y0, width, height ) );
      // Splitting stops once either side is 50 or less. Halves are floored, and the right and lower
      // children take the remainder: width 101 gives a left child of 50 and a right child of 51,
      // so every pixel of the parent lies in one child.
      if( width > 50 && height > 50 )
      {
        // Example: a 120 by 80 mask gives hWidth 60 and hHeight 40; the four 60 by 40 children are
        // leaves because 40 is not above 50.
        int hWidth = (int) Math.Floor( width / 2.0f );
        int hHeight = (int) Math.Floor( height / 2.0f );

        int xmid = x0 + hWidth;
        int ymid = y0 + hHeight;

        node.UL = BuildTreeNode( x0, y0, hWidth, hHeight );
        node.UR = BuildTreeNode( xmid, y0, width - hWidth, hHeight );
        node.LR = BuildTreeNode( xmid, ymid, width - hWidth, height - hHeight );
        node.LL = BuildTreeNode( x0, ymid, hWidth, height - hHeight );
      }
      return node;
    }

    private void EvaluateMask( Node root )
    {
      // Visits all width × height pixels; each set pixel descends from the root through only the
      // nodes that contain it, one node per level.
      for( int x = 0; x < m_mask.Width; x++ )
      {
        for( int y = 0; y < m_mask.Height; y++ )
        {
          if( m_mask[ x, y ] )
          {
            root.SetMasked( x, y );
          }
        }
      }
    }

    public Node Root
    {
      get
      {
        return m_root;
      }
    }

    /// <summary>
    /// A rectangle of the mask; a leaf has all four children null, and an inner node has all four
    /// set.
    /// </summary>
    public class Node
    {
      private bool m_isMasked;
      private Node m_ul;
      private Node m_ur;
      private Node m_lr;
      private Node m_ll;
      private Rectangle m_bounds;

      internal Node( Rectangle bounds )
      {
        m_bounds = bounds;
        m_isMasked = false;
      }

      public bool IsMasked
      {
        get
        {
          return m_isMasked;
        }
      }

      public Node UL
      {
        get
        {
          return m_ul;
        }
        internal set
        {
          m_ul = value;
        }
      }

      public Node UR
      {
        get
        {
          return m_ur;
        }
        internal set
        {
          m_ur = value;
        }
      }

      public Node LR
      {
        get
        {
          return m_lr;
        }
        internal set
        {
          m_lr = value;
        }
      }

      public Node LL
      {
        get
        {
          return m_ll;
        }
        internal set
        {
          m_ll = value;
        }
      }

      public Rectangle Bounds
      {
        get
        {
          return m_bounds;
        }
      }

      public void SetMasked( int x, int y )
      {
        // Rectangle.Contains is half-open, so a pixel on a split line belongs only to the right or
        // lower child. Once set, IsMasked never returns to false.
        if( m_bounds.Contains( x, y ) )
        {
          m_isMasked = true;
          SetMaskedIfNotNull( m_ul, x, y );
          SetMaskedIfNotNull( m_ur, x, y );
          SetMaskedIfNotNull( m_lr, x, y );
          SetMaskedIfNotNull( m_ll, x, y );
        }
      }

      private void SetMaskedIfNotNull( Node node, int x, int y )
      {
        if( null != node )
        {
          node.SetMasked( x, y );
        }
      }
    }
  }
}
