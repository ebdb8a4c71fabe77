using System;
using System.Collections.Generic;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.Commons.Lang;

namespace Nortenia.CyvoBex.Domain
{
  [Serializable]
  public class CatalogDataNode : ICatalogDataNode
  {
    public event EventHandler DisplayNameChanged;
    /// <summary>
    /// Event that fires when the parent is changed.  Event args contain a collection of nodes that are affected by this event.
    /// </summary>
    public event EventHandler<MultiNodeEventArgs> ParentChanged;

    /// <summary>
    /// The factory method for root nodes.
    /// </summary>
    /// <returns>The new root node.</returns>
    public static ICatalogDataNode CreateRoot()
    {
      // The root has no name and no reference. Creating the Unfiled node with the root as parent
      // adds it as the root's first child.
      CatalogDataNode root = new CatalogDataNode(null, null, null);
      CatalogDataNode unfiled = new CatalogDataNode(root, UnfiledNodeName, null);
      unfiled.m_isUnfiledContainer = true;

      // Only the root stores the link to Unfiled. Every other node reaches it through its root.
      root.m_unfiledContainer = unfiled;

      return root;
    }

    /// <summary>
    /// The factory method for nodes representing remote data.
    /// </summary>
    /// <param name="displayName"> </param>
    /// <param name="parent">The parent item.</param>
    /// <param name="domainObjectRef">The domain object ref.</param>
    /// <returns>The new node.</returns>
    public static ICatalogDataNode Create(ICatalogDataNode parent, string displayName, DomainObjectRef domainObjectRef)
    {
      return new CatalogDataNode(parent, displayName, domainObjectRef);
    }

    #region ICatalogDataNode Members

    protected virtual ICatalogDataNode NewNode(ICatalogDataNode parent, string displayName, DomainObjectRef domainObjectRef)
    {
      return new CatalogDataNode(parent, displayName, domainObjectRef);
    }

    /// <summary>
    /// Constructor used by factory methods only.
    /// </summary>
    /// <param name="parent"> </param>
    /// <param name="displayName"></param>
    /// <param name="domainObjectRef"> </param>
    protected CatalogDataNode(ICatalogDataNode parent, string displayName, DomainObjectRef domainObjectRef)
    {
      m_parent = parent;
      // The root is fixed at construction time, so re-parenting never changes it.
      m_root = HasParent ? Parent.Root : this;
      DisplayName = displayName;
      m_domainObjectRef = domainObjectRef;
      if (null != parent)
      {
        // The constructor registers the node with its parent, so a factory method both creates and
        // attaches the node.
        parent.AddChild(this);
      }
    }

    /// <summary>
    /// This gets the root of this node.
    /// </summary>
    public ICatalogDataNode Root
    {
      get
      {
        return m_root;
      }
    }

    /// <summary>
    /// Get the unfiled container for the graph to which this node belongs to.
    /// </summary>
    public ICatalogDataNode UnfiledContainer
    {
      get
      {
        // The Unfiled node returns itself, and the root returns its stored container. Every other
        // node asks its root.
        if (m_isUnfiledContainer || this == m_unfiledContainer)
        {
          return this;
        }
        if (null != m_unfiledContainer)
        {
          return m_unfiledContainer;
        }
        return m_root == this ? null : m_root.UnfiledContainer;
      }
    }

    private readonly DomainObjectRef m_domainObjectRef = null;

    /// <summary>
    /// This checks whether this node has a parent.
    /// </summary>
    public bool HasParent
    {
      get
      {
        return null != Parent;
      }
    }

    /// <summary>
    /// This checks for children in the vector
    /// </summary>
    public bool HasChildren
    {
      get
      {
        return m_children.Count > 0;
      }
    }

    public ICatalogDataNode FindChildByName(string displayName)
    {
      // This returns the first child with an exactly matching name, or null. Duplicate names are
      // allowed.
      return m_children.Find(node => node.DisplayName == displayName);
    }

    public bool HasChildWithName(string displayName)
    {
      return null != FindChildByName(displayName);
    }

    private readonly List<ICatalogDataNode> m_children = new List<ICatalogDataNode>();

    private string m_displayName;
    /// <summary>
    /// The display name of this node.
    /// </summary>
    public string DisplayName
    {
      get
      {
        return m_displayName;
      }
      set
      {
        m_displayName = value;
        EventUtility.FireEvent(DisplayNameChanged, this, EventArgs.Empty);
      }
    }

    public bool IsContainer
    {
      get
      {
        // A node with no object reference counts as a container, and that includes the root.
        return null == m_domainObjectRef;
      }
    }

    /// <summary>
    /// Gets a collection of all the children.
    /// </summary>
    public IEnumerable<ICatalogDataNode> Children
    {
      get
      {
        // This is the live list, so callers must not change the tree while enumerating it.
        // GetChildrenList returns a snapshot copy instead.
        return m_children;
      }
    }

    public IList<ICatalogDataNode> GetChildrenList()
    {
      return new List<ICatalogDataNode>(m_children);
    }

    public ICatalogDataNode ChildAt(int i)
    {
      return m_children[i];
    }

    /// <summary>
    /// Returns the number of children.
    /// </summary>
    public int ChildCount
    {
      get
      {
        return m_children.Count;
      }
    }
    public override string ToString()
    {
      return DisplayName;
    }

    private ICatalogDataNode m_parent;
    private readonly ICatalogDataNode m_root;

    /// <summary>
    /// This gets the referenced domain object, or null if this node is a container.
    /// </summary>
    public DomainObjectRef DomainObject
    {
      get
      {
        return m_domainObjectRef;
      }
    }

    /// <summary>
    /// Adds a child container.
    /// </summary>
    /// <param name="displayName">The display name of the container.</param>
    /// <returns>The new container.</returns>
    public ICatalogDataNode AddChildContainer(string displayName)
    {
      return NewNode(this, displayName, null);
    }

    /// <summary>
    /// Adds a child object.
    /// </summary>
    /// <param name="displayName">The display name of the object.</param>
    /// <param name="uri">The uri of the object.</param>
    /// <returns>The new node.</returns>
    public ICatalogDataNode AddChildObject(string displayName, CyvoBexObjectTypeEnum type, string uri)
    {
      return AddChildObject( new DomainObjectRef( displayName, type.ToString(), uri ) );
    }

    /// <summary>
    /// Adds a child object to node list.
    /// </summary>
    /// <param name="domainObjectRef">The domain object ref.</param>
    /// <returns></returns>
    public ICatalogDataNode AddChildObject(DomainObjectRef domainObjectRef)
    {
      return NewNode(this, domainObjectRef.Name, domainObjectRef);
    }

    public ICatalogDataNode AddChild(ICatalogDataNode child)
    {
      m_children.Add(child);
      return child;
    }

    public bool RemoveChild(ICatalogDataNode child)
    {
      return m_children.Remove(child);
    }

    /// <summary>
    /// Deletes this node from its parent.
    /// </summary>
    /// <returns>true if the node was deleted. </returns>
    public bool Delete()
    {
      if (HasParent)
      {
        return Parent.RemoveChild(this);
      }
      // The root cannot be deleted. Any other node is only detached from its parent, and its
      // children stay attached to it.
      throw new InvalidStateException("Cannot delete root node.");
    }

    /// <summary>
    /// This gets and sets the parent item.
    /// </summary>
    public ICatalogDataNode Parent
    {
      get
      {
        return m_parent;
      }
      set
      {
        // The move is locked on the shared root, so two moves within one tree cannot interleave. A
        // current parent of null, or a new value of null, causes a NullReferenceException.
        lock (m_root)
        {
          m_parent.RemoveChild(this);
          m_parent = value;
          m_parent.AddChild(this);
        }

        // The event arguments hold the new parent and the moved node. The old parent is not
        // included.
        EventUtility.FireEvent(ParentChanged, this, new MultiNodeEventArgs(new[] { m_parent, this }));
      }
    }

    public bool IsUnfiledContainer
    {
      get
      {
        return m_isUnfiledContainer;
      }
    }

    private bool m_isUnfiledContainer = false;
    private const string UnfiledNodeName = "Unfiled";
    private ICatalogDataNode m_unfiledContainer = null;

    #endregion
  }
}
