/*
 * Presents the test page's output settings in the property grid. Each property passes straight
 * through to a field of the main form, saving the old value for undo before the change.
 * DtdConverter limits the DTD to a fixed drop-down of five names from the resources. Setting
 * Center Menu or Stretch Menu shows a notice that the user can switch off, its off state kept in a
 * string on the main form.
 */
using System.ComponentModel;

namespace Cmm
{
	class OutputData : Data
	{
	//-------------------------------------------------------
	// properties

		[Category("Output")]
		[DisplayName("DTD")]
		[Description("The document type declaration of the menu's test page.")]
		[TypeConverter(typeof(DtdConverter))]
		public string Dtd
		{
			get
			{
				return formMain.dtd;
			}
			set
			{
				// The getter runs before the assignment, so the undo entry holds the previous DTD
				// name.
				SaveUndo(this.Dtd, "Dtd", UndoSource.Output);

				formMain.dtd = value;
			}
		}
		//-------------------------------------------------------
		[Category("Output")]
		[DisplayName("Center Menu")]
		[Description("Centers the menu in the page.")]
		public bool MenuCenter
		{
			get
			{
				return formMain.menuCenter;
			}
			set
			{
				SaveUndo(this.MenuCenter, "MenuCenter", UndoSource.Output);

				formMain.menuCenter = value;
				// The notice is a plain message, so its result is ignored; only the ignore flag
				// may change, and once it reads "true" later sets stay silent.
				NoticeDialog.Show(Properties.Resources.MSG_CENTER_PROP_SET, false, ref formMain.ignoreCenterPropSet);
			}
		}
		//-------------------------------------------------------
		[Category("Output")]
		[DisplayName("Container Width (px)")]
		[Description("The width of the menu's container in pixels, used when Stretch Menu is on. 0 leaves the width to the menu's items.")]
		public uint MenuContainerWidth
		{
			get
			{
				return formMain.menuContWidth;
			}
			set
			{
				// Being a uint, the width cannot go negative, and the grid rejects a negative
				// entry before the setter runs.
				SaveUndo(this.MenuContainerWidth, "MenuContainerWidth", UndoSource.Output);

				formMain.menuContWidth = value;
			}
		}
		//-------------------------------------------------------
		[Category("Output")]
		[DisplayName("Stretch Menu")]
		[Description("Stretches the menu to the container width.")]
		public bool MenuStretch
		{
			get
			{
				return formMain.menuStretch;
			}
			set
			{
				SaveUndo(this.MenuStretch, "MenuStretch", UndoSource.Output);

				formMain.menuStretch = value;
				// the container width is editable only while stretch is on
				propGrid.Refresh();
				// Both the refresh and the notice run after the field changes, so the grid already
				// shows the new state when the message appears.
				NoticeDialog.Show(Properties.Resources.MSG_STRETCH_PROP_SET, false, ref formMain.ignoreStretchPropSet);
			}
		}
	//-------------------------------------------------------
		/// <summary>
		/// Offers the five DTD names as a fixed list.
		/// </summary>
		private class DtdConverter : StringConverter
		{
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				// Returning true tells the grid that this property has a list of standard values
				// to offer.
				return true;
			}

			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				// Exclusive means the grid offers only the drop-down, with no typing of other
				// values.
				return true;
			}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				// The list is rebuilt from the resource strings on each call, in this fixed order.
				return new StandardValuesCollection(new string[] {
					Properties.Resources.DTD_NAME_HTML_401_STRICT,
					Properties.Resources.DTD_NAME_HTML_401_TRANS,
					Properties.Resources.DTD_NAME_XHTML_1_STRICT,
					Properties.Resources.DTD_NAME_XHTML_1_TRANS,
					Properties.Resources.DTD_NAME_XHTML_11 });
			}
		}
	//-------------------------------------------------------
		internal OutputData(FormMain formMain, MyPropertyGrid propGrid) : base(formMain, propGrid)
		{
		}
	}
//================================================================
}
