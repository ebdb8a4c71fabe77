/*
 * Tracks a catalog tree's root node and the currently selected node, and adds new domain objects
 * or container nodes under the container nearest the selection. GetContainerNodeForNewObject
 * climbs from the selected node through its parents until it reaches a container, and uses the
 * root's unfiled container when nothing is selected. Each add then raises its matching event.
 */
using System;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain.Events;

namespace Nortenia.CyvoBex.Domain
{
	public class ContentCatalog
	{
		#region Variables
		private readonly ICatalogDataNode m_rootNode;
		private ICatalogDataNode m_selectedNode;

		public event EventHandler ContainerAdded;
		public event EventHandler<DomainObjectEventArgs> AddedObject;
		public event EventHandler<DomainObjectEventArgs> DeletedObject;
		public event EventHandler<DomainObjectEventArgs> MovedObject;
		public event EventHandler<DomainObjectEventArgs> ChangedObject;
		public event EventHandler SelectedNodeChanged;
		#endregion

		#region Methods

		public ContentCatalog( ICatalogDataNode rootNode )
		{
			m_rootNode = rootNode;
		}
		#endregion

		#region Properties

		public ICatalogDataNode SelectedNode
		{
			get
			{
				return m_selectedNode;
			}
			set
			{
				// Raises SelectedNodeChanged on every assignment, even when the same node is
				// assigned again.
				m_selectedNode = value;
				EventUtility.FireEvent( SelectedNodeChanged, this, EventArgs.Empty );
			}
		}

		public ICatalogDataNode RootNode
		{
			get
			{
				return m_rootNode;
			}
		}
		#endregion

		public delegate ICatalogDataNode FactoryMethod( ICatalogDataNode parent, string displayName, DomainObjectRef domainObjectRef );


		public void AddDomainObject( DomainObjectRef domainObjectRef )
		{
			// A null reference is ignored, and no event is raised.
			if( null == domainObjectRef )
				return;
			ICatalogDataNode node = GetContainerNodeForNewObject();
			node.AddChildObject( domainObjectRef );
			EventUtility.FireEvent( AddedObject, this, new DomainObjectEventArgs( domainObjectRef ) );
		}

		public void AddContainerNode( ICatalogDataNode newNode )
		{
			if( null == newNode )
				return;
			ICatalogDataNode node = GetContainerNodeForNewObject();
			node.AddChild( newNode );
			EventUtility.FireEvent( ContainerAdded, this, EventArgs.Empty );
		}

		private ICatalogDataNode GetContainerNodeForNewObject()
		{
			ICatalogDataNode node = SelectedNode;
			if( null != node )
			{
				// Climbs through parents until it finds a container or a node with no parent; for
				// example, an object selected inside a folder places the new item in that folder.
				while( !node.IsContainer && node.HasParent )
				{
					node = node.Parent;
				}
			}
			// With no selection, new items go into the root's unfiled container.
			if( null == node )
			{
				node = m_rootNode.UnfiledContainer;
			}
			return node;
		}
	}
}
