/*
 * Provides three pieces of UI support. A converter lets a property grid show and edit Color values
 * as text, turning a color into either a transparency keyword or a CSS color string through Global
 * helpers, and parsing text back the same way. A property grid subclass always builds its tabs as
 * ContentPropTab. A fixed-size About form has its label texts set as "{0}" templates by
 * InitializeComponent, and fills them in only when the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Cmm {
    class MyColorConverter : TypeConverter {
        /// <summary>
        /// Ignores destinationType and culture and always returns a string. The value must be a
        /// Color, or the cast throws.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            Color c = (Color)value;
            string result;
            if (Global.IsTransparent(c)) {
                result = Properties.Resources.TRANSPARENT;
            }
            else {
                result = Global.ConvertColorToCssProperty(c);
            }
            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(string)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
            string s = value.ToString();
            // Empty text yields black instead of failing.
            if (s == string.Empty)
            {
                return Color.Black;
            }
            // Text that starts with "#" must be followed only by hex digits, or it throws. Bare
            // hex text gets a "#" prefix, so "ff0000" becomes "#ff0000". Any other text is passed
            // on unchanged.
            if (s.StartsWith("#")) {
                if (!System.Text.RegularExpressions.Regex.IsMatch(s, "^#[0-9a-fA-F]+$")) {
                    throw new Exception(Properties.Resources.PROP_EXCEPTION_INVALID_COLOR);
                }
            }
            else {
                if (System.Text.RegularExpressions.Regex.IsMatch(s, "^[0-9a-fA-F]+$")) {
                    s = "#" + s;
                }
            }
            return Global.ConvertCssPropertyToColor(s);
        }

    }

    /// <summary>
    /// The requested tabType is ignored, so every tab is a ContentPropTab.
    /// </summary>
    class ContentPropGrid : MyPropertyGrid {
        protected override PropertyTab CreatePropertyTab(Type tabType) {
            return new ContentPropTab();
        }
    }
    internal class AboutDialog : Form {
        internal WebBrowser browser;
        private IContainer components;
        private PictureBox pictureBox1;
        private Button btnOkay;
        private Label progTitle;
        private Label productVer;
        private Label copyright;
        private LinkLabel homePage;
        private Label label6;

        internal AboutDialog() {
            InitializeComponent();
            // The OK button answers both Enter and Escape. Its DialogResult is Cancel, so either
            // key closes the dialog.
            this.CancelButton = this.AcceptButton = this.btnOkay;
            this.Text = string.Format(Properties.Resources.TITLE_ABOUT, Global.PROG_TITLE_FULL);
            this.Load += new EventHandler(delegate(Object sender, EventArgs e) {
                this.progTitle.Text = Global.PROG_TITLE_FULL;
                // Each formatting step replaces the designer template in place. With major 2 and
                // minor 5, the label reads "Version: 2.5".
                this.productVer.Text = string.Format(this.productVer.Text, Global.MajorVersion + "." + Global.MinorVersion);
                // Fills in the current year and the assembly's company name, using English culture
                // formatting.
                this.copyright.Text = string.Format(International.ENGLISH_CULTURE, this.copyright.Text, DateTime.Now.Year, AssemblyCompany);
                homePage.Text = "http://www.homepage.example";
            });
        }
       
        private static string AssemblyCompany {
            get {
                object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
                // Throws if the assembly has no AssemblyCompanyAttribute.
                return ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        private void homePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Global.WebsiteOpenPage();
        }

        /// <summary>
        /// The picture opens the same page as the link.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e) {
            Global.WebsiteOpenPage();
        }

        /// <summary>
        /// Releases the components container. The base Form disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the property setting, so layout
        /// runs once at the end.
        /// </summary>
        private void InitializeComponent() {
            this.pictureBox1 = new PictureBox();
            this.btnOkay = new Button();
            this.progTitle = new Label();
            this.productVer = new Label();
            this.copyright = new Label();
            this.homePage = new LinkLabel();
            this.label6 = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.Image = Properties.Resources.icon_80x60;
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(83, 63);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // btnOkay
            // 
            this.btnOkay.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOkay.DialogResult = DialogResult.Cancel;
            this.btnOkay.Location = new Point(292, 189);
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.Size = new Size(75, 23);
            this.btnOkay.TabIndex = 1;
            this.btnOkay.Text = "&OK";
            // 
            // progTitle
            // 
            this.progTitle.AutoSize = true;
            this.progTitle.Location = new Point(125, 18);
            this.progTitle.Name = "progTitle";
            this.progTitle.Size = new Size(21, 13);
            this.progTitle.TabIndex = 2;
            this.progTitle.Text = "{0}";
            // 
            // productVer
            // 
            this.productVer.AutoSize = true;
            this.productVer.Location = new Point(125, 41);
            this.productVer.Name = "productVer";
            this.productVer.Size = new Size(62, 13);
            this.productVer.TabIndex = 3;
            this.productVer.Text = "Version: {0}";
            // 
            // copyright
            // 
            this.copyright.AutoSize = true;
            this.copyright.Location = new Point(125, 62);
            this.copyright.Name = "copyright";
            this.copyright.Size = new Size(97, 13);
            this.copyright.TabIndex = 6;
            this.copyright.Text = "Copyright © {0} {1}";
            // 
            // homePage
            // 
            this.homePage.AutoSize = true;
            this.homePage.Location = new Point(125, 85);
            this.homePage.Name = "homePage";
            this.homePage.Size = new Size(14, 13);
            this.homePage.TabIndex = 7;
            this.homePage.TabStop = true;
            this.homePage.Text = "X";
            this.homePage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.homePage_LinkClicked);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(125, 123);
            this.label6.Name = "label6";
            this.label6.Size = new Size(210, 26);
            this.label6.TabIndex = 8;
            this.label6.Text = "Color Picker derived from Color Picker.NET\r\nCopyright © 2004, 2005 Pat Example";
            // 
            // AboutDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(379, 224);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.homePage);
            this.Controls.Add(this.copyright);
            this.Controls.Add(this.productVer);
            this.Controls.Add(this.progTitle);
            this.Controls.Add(this.btnOkay);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }


}
