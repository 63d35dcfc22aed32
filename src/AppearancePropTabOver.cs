/*
 * Supplies a property-grid tab that lists only the three hover-state menu element properties, and
 * a grid subclass that creates that tab whatever tab type is requested.
 */
using System;
using System.ComponentModel;

namespace Cmm
{
	internal class AppearancePropTabOver : MyPropertyTab 
	{
		protected override void AddDescriptors()
		{
			AddPropertyDescriptor( pdcSrc, pdcDst, "MenuElemBackgroundColorOver" );
			AddPropertyDescriptor( pdcSrc, pdcDst, "MenuElemUnderlineOver" );
			AddPropertyDescriptor( pdcSrc, pdcDst, "MenuElemTextColorOver" );
		}
	}

	internal class AppearancePropGridOver : MyPropertyGrid
	{
		protected override System.Windows.Forms.Design.PropertyTab CreatePropertyTab(Type tabType)
		{
			return new AppearancePropTabOver();
		}
	}
}
