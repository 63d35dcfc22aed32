using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Cmm
{
	/// <summary>
	/// The grid builds its one tab with CreatePropertyTab, which each subclass overrides to return
	/// its own tab, so the grid shows just the properties that tab lists.
	/// </summary>
	internal class MyPropertyGrid : PropertyGrid
	{
	}

	internal class OutputPropGrid : MyPropertyGrid
	{
		protected override PropertyTab CreatePropertyTab( Type tabType )
		{
			return new OutputPropTab();
		}
	}

	internal class AppearancePropGridNormal : MyPropertyGrid
	{
		protected override PropertyTab CreatePropertyTab( Type tabType )
		{
			return new AppearancePropTabNormal();
		}
	}

	internal class AppearancePropGridAll : MyPropertyGrid
	{
		protected override PropertyTab CreatePropertyTab( Type tabType )
		{
			return new AppearancePropTabAll();
		}
	}

	internal class ContentPropTab : MyPropertyTab
	{
		protected override void AddDescriptors()
		{
			AddPropertyDescriptor( pdcSrc, pdcDst, "Text" );
			AddPropertyDescriptor( pdcSrc, pdcDst, "URL" );
			AddPropertyDescriptor( pdcSrc, pdcDst, "Target" );
		}
	}
}
