/*
 * A combo box that keeps a most-recent-first history of texts, without case-insensitive
 * duplicates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cmm
{
	public class HistoryComboBox : ComboBox
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		} 

		public HistoryComboBox()
		{
			this.InitializeComponent();
		}

		public HistoryComboBox( System.ComponentModel.IContainer container )
		{
			container.Add( this );
			this.InitializeComponent();
		}

		/// <summary>
		/// A text not present, ignoring case, is inserted at the top and selected. A present one is
		/// selected in place, keeping its stored casing and position. Every item must be a string,
		/// or the cast throws.
		/// </summary>
		internal void NewItemHandler( string newItemTxt )
		{
			int ndx = -1;

			for ( int i=0; i<Items.Count; i++ )
			{
				string selText = (string) Items[i];
				if ( newItemTxt.Equals( selText, StringComparison.OrdinalIgnoreCase ) )
				{
					ndx = i;
					break;
				}
			}

			if ( ndx == -1 )
			{
				Items.Insert( 0, newItemTxt );
				this.SelectedIndex = 0;
			}
			else
			{
				this.SelectedIndex = ndx;
			}
		}
	}
}
