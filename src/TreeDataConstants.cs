using System.Windows.Forms;

// this file contains constants describing correspondence of tree data, etc.

namespace Cmm
{
	enum UndoSource {Tree, Content, Appearance, Output}

	enum TreeUndoType
	{
		/// <summary>
		/// Values 0 and 1 are relied on numerically by UndoTreeAfterClick, so don't reorder or
		/// renumber them.
		/// </summary>
		AddSibling  = 0, // must be 0, see UndoTreeAfterClick
		AddChild    = 1, // must be 1, see UndoTreeAfterClick
		Remove      = 2,
		Up          = 3,
		Down        = 4
	}

	struct TreeUndoInfo
	{
		internal TreeNode targetNode;
		internal TreeNode parent;
		internal int insertAtIndex;
		internal bool insertBackAsChild;
		internal TreeUndoType type;
	}

	static class ClientConsts
	{
		// indexes in tag array
		internal const int IDX_TAG_ID = 0;

		// data for <Tag> attribute of MyTreeNode
		internal const int TAG_ID_MENU	= 1;
		/// <summary>
		/// Tag values, stored at IDX_TAG_ID, that mark a node as the menu or as an item.
		/// </summary>
		internal const int TAG_ID_ITEM	= 2;
	}
}
