/*
 * Exposes the look of the menu's links as property-grid properties that read and write CSS values
 * straight on the preview page's style sheet, keeping no copy of their own. Every getter goes
 * through GetCss, with GetPixels and GetColor turning the returned text into numbers and colours.
 * Every setter first records the current value with SaveUndo and then writes through SetCss.
 * Properties in the All States and Normal State categories use the plain link selector, and the
 * Rollover State ones use the hover selector. Some properties read one CSS attribute but write
 * several, so a sheet whose sides differ shows only the side that is read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Cmm
{
	/// <summary>
	/// The style of the menu's links, read from and written to the preview page's style sheet
	/// on the selectors that the templates horizontal.css and vertical.css use. Before the page
	/// has loaded the page gives nothing back, and the grid shows empty values.
	/// </summary>
	class AppearanceData : Data
	{
		/// <summary>
		/// Properties in All States and Normal State read and write this selector's rule.
		/// </summary>
		private const string SEL_NORMAL = "#cm-nav a";
		/// <summary>
		/// The rollover colours and the underline live on this hover rule, and no other property
		/// touches it.
		/// </summary>
		private const string SEL_OVER = "#cm-nav a:hover";

		/// <summary>
		/// The border setter builds border-top-color through border-left-color from these names,
		/// one declaration per side.
		/// </summary>
		private static readonly string[] SIDES = { "top", "right", "bottom", "left" };

	//-------------------------------------------------------
	// properties: all states

		[Category("All States")]
		[DisplayName("Font Size (px)")]
		[Description("The size of the elements' text in pixels.")]
		public int? MenuElemFontSize
		{
			get
			{
				// Fractional sizes are rounded, so a sheet value of 12.6px shows as 13.
				return GetPixels(SEL_NORMAL, "font-size");
			}
			set
			{
				// The getter runs here, before SetCss, so the undo entry keeps the value the page
				// had before this change; run after it, the entry would hold the new value.
				SaveUndo(this.MenuElemFontSize, "MenuElemFontSize", UndoSource.Appearance);
				SetCss(SEL_NORMAL, "font-size", value + "px");
			}
		}
		//-------------------------------------------------------
		[Category("All States")]
		[DisplayName("Font Family")]
		[Description("The fonts of the elements' text, the first one the browser has is used, e.g. Verdana, Arial, sans-serif.")]
		public string MenuElemFontFamily
		{
			get
			{
				return GetCss(SEL_NORMAL, "font-family");
			}
			set
			{
				SaveUndo(this.MenuElemFontFamily, "MenuElemFontFamily", UndoSource.Appearance);
				// the value goes to the page inside double quotes: names are quoted with single ones
				SetCss(SEL_NORMAL, "font-family", value.Replace("\"", "'"));
			}
		}
		//-------------------------------------------------------
		[Category("All States")]
		[DisplayName("Capitals")]
		[Description("Shows the elements' text in capital letters.")]
		public bool MenuElemCaps
		{
			get
			{
				// Any other transform, such as lowercase, reads as false, and writing false then
				// replaces it with none.
				return GetCss(SEL_NORMAL, "text-transform") == "uppercase";
			}
			set
			{
				SaveUndo(this.MenuElemCaps, "MenuElemCaps", UndoSource.Appearance);
				SetCss(SEL_NORMAL, "text-transform", value ? "uppercase" : "none");
			}
		}
		//-------------------------------------------------------
		[Category("All States")]
		[DisplayName("Bold")]
		[Description("Shows the elements' text in bold.")]
		public bool MenuElemBold
		{
			get
			{
				string weight = GetCss(SEL_NORMAL, "font-weight");
				// The keyword bold or a numeric weight of at least 600 counts as bold: "700"
				// parses to 700 and gives true, while "normal" and "bolder" have no leading number
				// and give false.
				return weight == "bold" || GetPixels(SEL_NORMAL, "font-weight") >= 600;
			}
			set
			{
				SaveUndo(this.MenuElemBold, "MenuElemBold", UndoSource.Appearance);
				SetCss(SEL_NORMAL, "font-weight", value ? "bold" : "normal");
			}
		}
		//-------------------------------------------------------
		[Category("All States")]
		[DisplayName("Padding Width (px)")]
		[Description("The space left and right of the elements' text in pixels.")]
		public int? MenuPaddingWidth
		{
			get
			{
				// Only the left padding is read, while the setter writes left and right alike, so
				// differing values show as the left one.
				return GetPixels(SEL_NORMAL, "padding-left");
			}
			set
			{
				SaveUndo(this.MenuPaddingWidth, "MenuPaddingWidth", UndoSource.Appearance);
				SetCss(SEL_NORMAL, "padding-left", value + "px");
				SetCss(SEL_NORMAL, "padding-right", value + "px");
			}
		}
		//-------------------------------------------------------
		[Category("All States")]
		[DisplayName("Padding Height (px)")]
		[Description("The space above and below the elements' text in pixels.")]
		public int? MenuPaddingHeight
		{
			get
			{
				return GetPixels(SEL_NORMAL, "padding-top");
			}
			set
			{
				SaveUndo(this.MenuPaddingHeight, "MenuPaddingHeight", UndoSource.Appearance);
				SetCss(SEL_NORMAL, "padding-top", value + "px");
				SetCss(SEL_NORMAL, "padding-bottom", value + "px");
			}
		}
	//-------------------------------------------------------
	// properties: normal state

		[Category("Normal State")]
		[DisplayName("Border Color")]
		[Description("The color of the elements' border.")]
		[TypeConverter(typeof(MyColorConverter))]
		public Color MenuElemBorder
		{
			get
			{
				// Only the top side is read, while the setter colours all four sides.
				return GetColor(SEL_NORMAL, "border-top-color");
			}
			set
			{
				SaveUndo(this.MenuElemBorder, "MenuElemBorder", UndoSource.Appearance);
				foreach (string side in SIDES)
					SetCss(SEL_NORMAL, "border-" + side + "-color", Global.ConvertColorToCssProperty(value));
			}
		}
		//-------------------------------------------------------
		[Category("Normal State")]
		[DisplayName("Background Color")]
		[Description("The elements' background color.")]
		[TypeConverter(typeof(MyColorConverter))]
		public Color MenuElemBackgroundColor
		{
			get
			{
				return GetColor(SEL_NORMAL, "background-color");
			}
			set
			{
				SaveUndo(this.MenuElemBackgroundColor, "MenuElemBackgroundColor", UndoSource.Appearance);
				SetCss(SEL_NORMAL, "background-color", Global.ConvertColorToCssProperty(value));
			}
		}
		//-------------------------------------------------------
		[Category("Normal State")]
		[DisplayName("Text Color")]
		[Description("The color of the elements' text.")]
		[TypeConverter(typeof(MyColorConverter))]
		public Color MenuElemTextColor
		{
			get
			{
				return GetColor(SEL_NORMAL, "color");
			}
			set
			{
				SaveUndo(this.MenuElemTextColor, "MenuElemTextColor", UndoSource.Appearance);
				SetCss(SEL_NORMAL, "color", Global.ConvertColorToCssProperty(value));
			}
		}
	//-------------------------------------------------------
	// properties: rollover state

		[Category("Rollover State")]
		[DisplayName("Background Color")]
		[Description("The background color of the element under the mouse pointer.")]
		[TypeConverter(typeof(MyColorConverter))]
		public Color MenuElemBackgroundColorOver
		{
			get
			{
				return GetColor(SEL_OVER, "background-color");
			}
			set
			{
				SaveUndo(this.MenuElemBackgroundColorOver, "MenuElemBackgroundColorOver", UndoSource.Appearance);
				SetCss(SEL_OVER, "background-color", Global.ConvertColorToCssProperty(value));
			}
		}
		//-------------------------------------------------------
		[Category("Rollover State")]
		[DisplayName("Underline")]
		[Description("Underlines the text of the element under the mouse pointer.")]
		public bool MenuElemUnderlineOver
		{
			get
			{
				string decoration = GetCss(SEL_OVER, "text-decoration");
				// A value such as "underline overline" counts as underlined, and null before the
				// page loads gives false.
				return decoration != null && decoration.Contains("underline");
			}
			set
			{
				SaveUndo(this.MenuElemUnderlineOver, "MenuElemUnderlineOver", UndoSource.Appearance);
				// Writing replaces the whole declaration, so other decorations on the hover rule
				// are lost.
				SetCss(SEL_OVER, "text-decoration", value ? "underline" : "none");
			}
		}
		//-------------------------------------------------------
		[Category("Rollover State")]
		[DisplayName("Text Color")]
		[Description("The text color of the element under the mouse pointer.")]
		[TypeConverter(typeof(MyColorConverter))]
		public Color MenuElemTextColorOver
		{
			get
			{
				return GetColor(SEL_OVER, "color");
			}
			set
			{
				SaveUndo(this.MenuElemTextColorOver, "MenuElemTextColorOver", UndoSource.Appearance);
				SetCss(SEL_OVER, "color", Global.ConvertColorToCssProperty(value));
			}
		}
	//-------------------------------------------------------
		/// <summary>
		/// While the browser loads a page it has no document, and there is nothing to read.
		/// </summary>
		private string GetCss(string selector, string attrib)
		{
			// A null here flows on: GetPixels gives null, GetColor gives Color.Empty, and the
			// string getters give null.
			return browser.Document == null ? null : ClientUtil.GetCssAttribValue(browser, selector, attrib);
		}

		private void SetCss(string selector, string attrib, string value)
		{
			ClientUtil.SetCssAttribValue(browser, selector, attrib, value);
		}

		/// <summary>
		/// The leading number of a value such as "12px"; null when there is none.
		/// </summary>
		private int? GetPixels(string selector, string attrib)
		{
			// The pattern takes only an unsigned number at the very start: "12.5px" gives "12.5",
			// while "-2px", "auto" or a null value fail and give null.
			Match m = Regex.Match(GetCss(selector, attrib) ?? string.Empty, @"^\d+(\.\d+)?");
			if (!m.Success)
				return null;
			// Math.Round rounds halves to even, so 12.5 becomes 12 and 13.5 becomes 14.
			return (int)Math.Round(International.StringToFloat(m.Value));
		}

		private Color GetColor(string selector, string attrib)
		{
			string s = GetCss(selector, attrib);
			// Color.Empty makes the grid show no colour, and handed back to a setter it becomes an
			// empty CSS value.
			return string.IsNullOrEmpty(s) ? Color.Empty : Global.ConvertCssPropertyToColor(s);
		}
	//-------------------------------------------------------
		internal AppearanceData(FormMain formMain, MyPropertyGrid propGrid) : base(formMain, propGrid)
		{
		}
	}
//================================================================
}
