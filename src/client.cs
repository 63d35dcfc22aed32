/*
 * Defines the tree node type that carries a link's url, target and tag name, and three
 * property-grid tabs. Each tab picks the named properties it shows by calling
 * AddPropertyDescriptor from AddDescriptors.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cmm
{
	#region MyTreeNode

	class MyTreeNode : TreeNode
	{
		/// <summary>
		/// An unset field holds null, because ContentData stores null in place of an empty string.
		/// </summary>
		internal string url, target, tagName;
	}
	#endregion

	#region PropertyTab classes
	//-----------------------------------------------
	class OutputPropTab : MyPropertyTab
	{
		protected override void AddDescriptors()
		{
			AddPropertyDescriptor(pdcSrc, pdcDst, "Dtd");

			// The layout entries depend on menu orientation: a horizontal menu gets only
			// MenuCenter, any other gets container width and stretch.
			if(formMain.IsHorizontalMenu())
				AddPropertyDescriptor(pdcSrc, pdcDst, "MenuCenter");
			else
			{
				// Unlike the other calls, this one also passes formMain.menuStretch and dataType.
				AddPropertyDescriptor(pdcSrc, pdcDst, "MenuContainerWidth",
										formMain.menuStretch, dataType);
				AddPropertyDescriptor(pdcSrc, pdcDst, "MenuStretch");
			}
		}
	}
	//-----------------------------------------------
	class AppearancePropTabNormal : MyPropertyTab
	{
		protected override void AddDescriptors()
		{
			AddPropertyDescriptor(pdcSrc, pdcDst, "MenuElemBorder");
			AddPropertyDescriptor(pdcSrc, pdcDst, "MenuElemBackgroundColor");
			AddPropertyDescriptor(pdcSrc, pdcDst, "MenuElemTextColor");
		}
	}
	//-----------------------------------------------
	class AppearancePropTabAll : MyPropertyTab
	{
		protected override void AddDescriptors()
		{
			AddPropertyDescriptor(pdcSrc, pdcDst, "MenuElemFontSize");
			AddPropertyDescriptor(pdcSrc, pdcDst, "MenuElemFontFamily");
			AddPropertyDescriptor(pdcSrc, pdcDst, "MenuElemCaps");
			AddPropertyDescriptor(pdcSrc, pdcDst, "MenuElemBold");
			AddPropertyDescriptor(pdcSrc, pdcDst, "MenuPaddingWidth");
			AddPropertyDescriptor(pdcSrc, pdcDst, "MenuPaddingHeight");
		}
	}
	//-----------------------------------------------
	#endregion

}
