/*
 * Exposes the link fields of the node selected in formMain's tree view as property-grid entries
 * under the Link category. Each getter reads the selected node live, so the grid always shows the
 * current selection. Each setter records the old value for undo, stores the new one with an empty
 * string turned into null, then rebuilds the menu from the tree.
 */
using System.ComponentModel;

namespace Cmm
{
	class ContentData : Data
	{
	//-------------------------------------------------------
	// properties

		[Category("Link")]
		[DisplayName("Text")]
		[Description("The text displayed by the element.")]
		public string Text
		{
			get
			{
				return formMain.treeView.SelectedNode.Text;
			}
			set
			{
				// The old caption is read through the getter before the node changes, so the undo
				// record holds the prior value.
				SaveUndo(this.Text, "Text", UndoSource.Content);

				// update tree node caption
				formMain.treeView.SelectedNode.Text = (value == string.Empty ? null : value);
				// Runs after the write so the rebuilt menu shows the new caption.
				formMain.UpdateMenuFromTree();
			}
		}
		//-------------------------------------------------------
		[Category("Link")]
		[DisplayName("URL")]
		[Description("The URL the browser loads when the element is clicked. Equivalent to the HTML href attribute.")]
		public string URL
		{
			get
			{
				// The cast assumes the selected node is a MyTreeNode, since url and target exist
				// only on that subclass.
				return ((MyTreeNode)(formMain.treeView.SelectedNode)).url;
			}
			set
			{
				SaveUndo(this.URL, "URL", UndoSource.Content);

				((MyTreeNode)(formMain.treeView.SelectedNode)).url = (value == string.Empty ? null : value);
				formMain.UpdateMenuFromTree();
			}
		}
		//-------------------------------------------------------
		[Category("Link")]
		[DisplayName("Target Frame")]
		[Description("Target frame or inline frame name to load URL link in. Should correspond to the name attribute of the <frame> or <iframe> HTML tag.")]
		public string Target
		{
			get
			{
				return ((MyTreeNode)(formMain.treeView.SelectedNode)).target;
			}
			set
			{
				SaveUndo(this.Target, "Target", UndoSource.Content);

				((MyTreeNode)(formMain.treeView.SelectedNode)).target = (value == string.Empty ? null : value);
				formMain.UpdateMenuFromTree();
			}
		}
	//-------------------------------------------------------
		internal ContentData(FormMain formMain, MyPropertyGrid propGrid) : base(formMain, propGrid)
        {
        }
	}
//================================================================
}
