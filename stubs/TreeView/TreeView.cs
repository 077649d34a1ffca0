// Stand-in for the IE Web Controls TreeView (Microsoft.Web.UI.WebControls), which no registry
// serves: it renders every node open, as nested lists of an image and a link each.
using System.Collections.Generic;
using System.Web.UI;

namespace Microsoft.Web.UI.WebControls
{
	public class TreeView : Control
	{
		public TreeNodeCollection Nodes { get; } = new TreeNodeCollection();

		public string ImageUrl { get; set; }

		public string ExpandedImageUrl { get; set; }

		protected override void Render( HtmlTextWriter writer )
		{
			Render( writer, Nodes );
		}

		private void Render( HtmlTextWriter writer, TreeNodeCollection nodes )
		{
			if( nodes.Count == 0 )
				return;
			writer.Write( "<ul>" );
			foreach( TreeNode node in nodes )
			{
				// a node with children under it is shown open
				writer.Write( "<li><img src=\"{0}\"> <a href=\"{1}\">{2}</a>",
					node.Nodes.Count > 0 ? ExpandedImageUrl : ImageUrl, node.NavigateUrl, node.Text );
				Render( writer, node.Nodes );
				writer.Write( "</li>" );
			}
			writer.Write( "</ul>" );
		}
	}

	public class TreeNode
	{
		public string ID { get; set; }

		public string Text { get; set; }

		public string NavigateUrl { get; set; }

		public TreeNodeCollection Nodes { get; } = new TreeNodeCollection();
	}

	public class TreeNodeCollection : List<TreeNode>
	{
	}
}
