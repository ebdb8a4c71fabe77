/*
 * Serialises a catalog tree to text, one bracketed line per node, and rebuilds a tree from that
 * text. Nodes are numbered depth-first in the order they are written, starting at 1, and each line
 * carries its parent's number, with 0 for the root. Reading maps those numbers back to nodes, so
 * each line can find its already-created parent. On read, nodes are created through a factory
 * delegate, which defaults to CatalogDataNode.Create.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Nortenia.Commons.Value;
using LogHelper = Nortenia.Commons.Util.LogHelper;
using CatalogDataNode = Nortenia.CyvoBex.Domain.CatalogDataNode;
using ICatalogDataNode = Nortenia.CyvoBex.Domain.ICatalogDataNode;
using ContentCatalog = Nortenia.CyvoBex.Domain.ContentCatalog;

namespace Nortenia.CyvoBex.DAO
{
	public class ContentCatalogConverter
	{
		private static readonly LogHelper m_logger = new LogHelper( typeof( ContentCatalog ) );

		public static string ToString(ICatalogDataNode rootNode)
		{
			using (var writer = new StringWriter())
			{
				WriteTree( writer, rootNode );
				writer.Flush();
				return writer.ToString();
			}
		}

		public static void WriteTree(TextWriter output, ICatalogDataNode rootNode)
		{
			int nodeId = 1;
			WriteTree( output, rootNode, 0, ref nodeId );
		}

		/// <summary>
		/// nodeId is shared by reference across the recursion, so numbering continues through whole
		/// subtrees: a root with children A and B, where A has child C, gives root 1, A 2, C 3 and
		/// B 4, with C's parent 2 and B's parent 1.
		/// </summary>
		private static void WriteTree(TextWriter output, ICatalogDataNode node, int parentId, ref int nodeId)
		{
			WriteNode( output, node,  parentId, nodeId );
			if( node.HasChildren )
			{
				// Saved because nodeId keeps advancing through each child's descendants, while
				// every child must name this node as its parent.
				int thisNodeId = nodeId;
				foreach (var child in node.Children)
				{
					nodeId++;
					WriteTree( output, child, thisNodeId, ref nodeId );
				}
			}
		}

		private static void WriteNode(TextWriter output, ICatalogDataNode node, int parentId, int nodeId)
		{
			var text = new StringBuilder();
			text.Append( "[" ).
				Append(  String.Format(
					"{0}|{1}|{2}|{3}",
					parentId, nodeId, node.DisplayName, node.IsContainer ) );
			if (node.DomainObject != null)
			{
				text.Append( String.Format( "|{0}|{1}", node.DomainObject.TypeName, node.DomainObject.URI ) );
			}
			text.Append( "]" );
			output.WriteLine( text.ToString() );
		}

		public static ICatalogDataNode ReadTree(string catalogEntries)
		{
			return ReadTree( catalogEntries, CatalogDataNode.Create );
		}


		public delegate ICatalogDataNode FactoryMethod(ICatalogDataNode parent, string displayName, DomainObjectRef domainObjectRef);

		public static ICatalogDataNode ReadTree(string catalogEntries, FactoryMethod factoryMethod)
		{
			// Empty input yields a fresh root, whereas text with no parent-0 line yields null.
			if( String.IsNullOrEmpty( catalogEntries ) )
			{
				return CatalogDataNode.CreateRoot();
			}

			var nodeMap = new Dictionary<int, ICatalogDataNode>();

			var reader = new StringReader( catalogEntries );
			ICatalogDataNode result = null;
			while(true)
			{
				var line = reader.ReadLine();
				if( line == null ) break;
				line = line.Trim( ' ', '[', ']' );
				if( line.Length == 0 ) continue;

				var tokens = line.Split( '|' );
				if( tokens.Length < 4 )
				{
					m_logger.LogError( "Invalid catalog node format: " + line );
					continue;
				}
				int ptr = 0;
				int parentNodeId = 0;
				int nodeId = 0;
				if( !SafeParseInt( tokens[ptr++], "parentId", ref parentNodeId ) ) continue;
				if( !SafeParseInt( tokens[ptr++], "nodeId", ref nodeId ) ) continue;
				string nodeName = tokens[ptr++];
				bool leafValue;
				// The fourth field is the written IsContainer flag; an unparseable value counts as
				// false, so such a node gets a domain reference.
				bool.TryParse( tokens[ptr++], out leafValue);
				string domainTypeName = null;
				if( tokens.Length > ptr ) domainTypeName = tokens[ptr++];
				string domainUri = null;
				if( tokens.Length > ptr ) domainUri = tokens[ptr++];

				ICatalogDataNode parentNode = null;
				// A parent number not yet seen gives a null parent, so a line must come after its
				// parent's line, which the writer's order ensures.
				if( nodeMap.ContainsKey( parentNodeId ) ) parentNode = nodeMap[ parentNodeId ];
				
				var domainRef = leafValue ? null : new DomainObjectRef( nodeName, domainTypeName, domainUri );
				var node = factoryMethod( parentNode, nodeName, domainRef );
				nodeMap[ nodeId ] = node;
				// If several lines have parent 0, the last one becomes the result.
				if( parentNodeId == 0 ) result = node;
			}

			return result;
		}

		private static bool SafeParseInt(string s, string fieldName, ref int value)
		{
			// Null or empty text fails without a log entry; only non-numeric text is logged.
			if( String.IsNullOrEmpty( s ) ) return false;
					
			s = s.Trim();
			var success = int.TryParse( s, out value );
			if( !success )
			{
				m_logger.LogError( string.Format(
					"Unable to extract {0} from {1}", fieldName, s ) );
			}
			return success;
		}
	}
}
