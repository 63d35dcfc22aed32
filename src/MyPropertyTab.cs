/*
 * Base class for property-grid tabs that show a chosen subset of a Data object's properties.
 * GetProperties loads every descriptor of the component into pdcSrc, starts pdcDst empty, and
 * records the component, its type and its form. It then calls AddDescriptors, which subclasses
 * override to copy named descriptors across, and the grid shows only what ends up in pdcDst.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Cmm
{
	internal abstract class MyPropertyTab : PropertyTab 
	{
		protected PropertyDescriptorCollection pdcSrc;
		protected PropertyDescriptorCollection pdcDst;
		protected FormMain formMain;
		protected Type dataType;
		protected Data data;

		protected static void AddPropertyDescriptor( PropertyDescriptorCollection src, PropertyDescriptorCollection dst, string propertyName )
		{
			dst.Add( src[propertyName] );
		}

		protected static void AddPropertyDescriptor( PropertyDescriptorCollection src, PropertyDescriptorCollection dst, string propertyName, bool enabled, Type dataType )
		{
			if ( enabled )
			{
				AddPropertyDescriptor( src, dst, propertyName );
			}
			else
			{
				// A disabled property is recreated for dataType with all its original attributes
				// plus ReadOnlyAttribute(true), so the grid shows it but blocks editing.
				PropertyDescriptor propDescr =  src[propertyName];

				AttributeCollection _attrs = propDescr.Attributes;

				// copy the attributes and add a ReadOnly attribute
				Attribute[] attrs = new Attribute[_attrs.Count+1];
				int j = 0;
				foreach ( Attribute attr in _attrs )
				{
					attrs[j++] = attr;
				}
				attrs[j] = new ReadOnlyAttribute( true );

				PropertyDescriptor newPropDescr = TypeDescriptor.CreateProperty( dataType, propDescr, attrs );
				dst.Add( newPropDescr );
			}
		}

		public override PropertyDescriptorCollection GetProperties( object component, Attribute[] attributes )
		{
			pdcSrc = TypeDescriptor.GetProperties(component, attributes);
			pdcDst = new PropertyDescriptorCollection(new PropertyDescriptor[] { });

			// The cast requires the component to derive from Data; anything else throws
			// InvalidCastException.
			data = (Data) component;
			dataType = data.GetType();
			formMain = data.formMain;

			AddDescriptors();

			return pdcDst;
		}

		protected virtual void AddDescriptors() {}

		public override string TabName
		{ get { return "Properties by Type"; } }

		/// <summary>
		/// A new blank 16x16 bitmap is created on every read.
		/// </summary>
		public override Bitmap Bitmap
		{ get { return new Bitmap( 16, 16 ); } }
	}
}
