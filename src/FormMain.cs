/*
 * Provides the main editing window for a menu held as a tree of MyTreeNode items. Menu data text
 * is parsed into the tree view, and every edit re-renders the whole tree as nested HTML lists into
 * an element of the preview browser's page. Saving writes the tree back as XML, along with a
 * stylesheet, a test page and a config file, into the project folder held in projFldr. The last
 * tree edit is kept in one TreeUndoInfo, and undoSource selects which kind of change the single
 * undo step reverts. Preferences go through Reg and the application Settings on close, and are
 * read back at field initialisation and in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Reflection;
using ColorPickerLibrary;

namespace Cmm
{
    /// <summary>
    /// Owns the tree, the preview browser, the property grids and all project file reading and
    /// writing; the other dialogs reach its internal members.
    /// </summary>
    public class FormMain : Form
    {

        // config file constants

        private const int PROJ_VER = 1;
        /// <summary>
        /// Spaces per indent step in the generated XML, HTML and config file; nesting adds whole
        /// multiples of this width.
        /// </summary>
        private const int INDENT_WIDTH = 3;

        /// <summary>
        /// Element names in the menu data: a "menu" element may hold children and an "item" element
        /// is a leaf.
        /// </summary>
        private const string DATA_TAG_MENU = "menu";
        private const string DATA_TAG_ITEM = "item";
        /// <summary>
        /// Attribute on the root element that holds menuInfoMenuType; when it is absent, loading
        /// leaves the type at 0.
        /// </summary>
        private const string DATA_ATR_MENUINFO_TYPE = "type";
        private const string DATA_ATR_LABEL_TEXT = "lbTxt";
        private const string DATA_ATR_URL = "url";
        private const string DATA_ATR_TARGET = "target";

        /// <summary>
        /// Id of the element in the preview page whose InnerHtml UpdateMenuFromTree replaces.
        /// </summary>
        private const string MENU_CONT = "id_menu_cont";

        /// <summary>
        /// Minimum width and height passed to Global.SetFormSize when the saved size is restored.
        /// </summary>
        private const int MIN_FORM_DIMENSION = 300;
        /// <summary>
        /// Largest number of folder history entries CreateHistoryString writes back.
        /// </summary>
        private const uint HISTORY_BUF_MAX = 30;

        // default value

        private const uint DEF_MENU_WIDTH = 0;
        /// <summary>
        /// Keys passed to Reg; each preference is read once at field initialisation and written
        /// back in FormMain_FormClosed.
        /// </summary>
        private const string REG_KEY_BROWSER_BACKGROUND = "browserBackground";
        private const string REG_KEY_IGNORE_RELATIVE_URL_WARN = "ignoreRelativeUrlWarn";
        private const string REG_KEY_PROJ_FOLDER_HISTORY = "projFolderHist";
        private const string REG_KEY_IGNORE_PROJ_OVERWRITE = "ignoreProjOverwrite";
        private const string REG_KEY_IGNORE_CENTER_PROP_SET_MSG = "ignoreCenterPropSetMsg";
        private const string REG_KEY_IGNORE_STRETCH_PROP_SET_MSG = "ignoreStetchPropSetMsg";

        /// <summary>
        /// Element names in cm-config.xml, shared by LoadConfigFileValues and SaveConfigFile.
        /// </summary>
        private const string CONFIG_TAG_ROOT = "menuConfig";
        private const string CONFIG_TAG_PROJ_VER = "ver";
        private const string CONFIG_TAG_DTD = "dtd";
        private const string CONFIG_TAG_NEW_PROJ_DLG_ORIENT = "newProjOrient";
        private const string CONFIG_TAG_MENU_CONT_WIDTH = "menuContWidth";
        private const string CONFIG_TAG_MENU_STRETCH = "menuStretch";
        private const string CONFIG_TAG_MENU_CENTER = "menuCenter";

        // menu items Tag names

        private const string MI_TAG_UNDO = "undo";
        /// <summary>
        /// Values placed in the Tag of the Edit menu and context menu items by InitializeComponent.
        /// </summary>
        private const string MI_TAG_UP = "up";
        private const string MI_TAG_DOWN = "down";
        private const string MI_TAG_CUT = "cut";
        private const string MI_TAG_COPY = "copy";
        private const string MI_TAG_PASTE = "paste";
        private const string MI_TAG_PASTE_AS_SUB_MENU = "pasteAsSubMenu";
        private const string MI_TAG_DELETE = "delete";

        /// <summary>
        /// Label given to every element created by Insert or Add Sub Menu.
        /// </summary>
        internal const string DEFAULT_ELEM_TEXT = "My Item";

        /// <summary>
        /// Menu orientation read from the data root; 0 means horizontal and any other value
        /// vertical, as IsHorizontalMenu tests.
        /// </summary>
        internal int menuInfoMenuType = 0;
        /// <summary>
        /// Name of the doctype for the test page; GetTestFileText maps it to doctype text, and
        /// SaveConfigFile stores it only when it differs from the HTML 4.01 transitional default.
        /// </summary>
        internal string dtd;

        /// <summary>
        /// The "ignore" preference fields act as flags: only the exact string "true" counts as set,
        /// and an empty string means unset.
        /// </summary>
        internal string ignoreRelativeUrlWarn = Reg.GetKeyAsString(REG_KEY_IGNORE_RELATIVE_URL_WARN, string.Empty);

        /// <summary>
        /// Preview background stored as the decimal string of a 32-bit ARGB value, for example
        /// white as its ToArgb number. GetBrowserBackgroundColor parses it back.
        /// </summary>
        internal string browserBackground = Reg.GetKeyAsString(REG_KEY_BROWSER_BACKGROUND, Color.White.ToArgb().ToString());

        /// <summary>
        /// Separate preview window. It is created on demand and created again once it has been
        /// disposed.
        /// </summary>
        MenuPreviewWindow browserPreview;
        /// <summary>
        /// Where the separate preview window last was during this session; Point.Empty means no
        /// position has been recorded yet.
        /// </summary>
        private Point browserPreviewLocation = Point.Empty;

        /// <summary>
        /// Window that shows links clicked in the preview; it is reused while it stays visible.
        /// </summary>
        UrlViewer linkTestDlg;

        /// <summary>
        /// Project folder history as one semicolon-separated string.
        /// </summary>
        private string projFldrHist = Reg.GetKeyAsString(REG_KEY_PROJ_FOLDER_HISTORY, string.Empty);
        /// <summary>
        /// Holds the single cut or copied subtree as the only root of an unshown TreeView. It stays
        /// null until the first copy or cut, and MaybeEnableMenuItemsExceptUndo uses that to keep
        /// paste disabled.
        /// </summary>
        private TreeView clipTreeView;

        /// <summary>
        /// History list built from projFldrHist; FormMain_FormClosed joins it back into a string.
        /// </summary>
        internal System.Collections.ArrayList projFldrHistList;
        /// <summary>
        /// Current project folder. It is null until a project exists, and every project file path
        /// is built from it.
        /// </summary>
        internal string projFldr;
        /// <summary>
        /// Version read from the config file; it resets to 0 when the file or element is absent.
        /// </summary>
        internal float projVersion;

        internal string ignoreCenterPropSet = Reg.GetKeyAsString(REG_KEY_IGNORE_CENTER_PROP_SET_MSG, string.Empty);
        internal string ignoreStretchPropSet = Reg.GetKeyAsString(REG_KEY_IGNORE_STRETCH_PROP_SET_MSG, string.Empty);

        /// <summary>
        /// Layout options from the config file; GetContainerDivStart turns them into the wrapper
        /// div of the test page.
        /// </summary>
        internal bool menuCenter;
        internal bool menuStretch;
        internal uint menuContWidth;

        /// <summary>
        /// Record of the last tree edit only. Each edit replaces it, so one step can be undone.
        /// </summary>
        TreeUndoInfo treeUndoInfo;

        /// <summary>
        /// Selects which path undo_Click takes: the tree, or a property on one of the grids.
        /// </summary>
        UndoSource undoSource;

        /// <summary>
        /// undo_Click hands these to UndoProperty to put lastPropVal back into property
        /// lastPropName of the object shown in lastPropGrid.
        /// </summary>
        internal object lastPropVal;
        internal string lastPropName;

        internal string ignoreProjOverwrite = Reg.GetKeyAsString(REG_KEY_IGNORE_PROJ_OVERWRITE, string.Empty);

        internal MyPropertyGrid lastPropGrid;

        /// <summary>
        /// Rebuilds window state from Settings and wires the preview browser before any project is
        /// loaded.
        /// </summary>
        public FormMain()
        {
            // Must run first: every following line uses controls that it creates.
            InitializeComponent();

            Icon = Cmm.Properties.Resources.ICO_APP;
            Text = Global.PROG_TITLE_FULL;

            // Loads a placeholder page so the browser has a document before a project exists.
            browser.DocumentText = Cmm.Properties.Resources.NOOP_HTML;

            // Draws the menu item swatch from the saved colour.
            SetBrowserBackgroundToolStripMenuItemIcon();

            // Runs after every page load. It reapplies the background and redraws the menu, which
            // is how the menu appears once newProject_Click points the browser at TMP1.htm.
            browser.DocumentCompleted += delegate
            {
                browser.Document.BackColor = GetBrowserBackgroundColor();
                UpdateMenuFromTree();
            };

            // Only the project's TMP1.htm may load inside the preview. Any other navigation, such
            // as a click on a menu link, is cancelled and shown in the UrlViewer instead.
            browser.Navigating += delegate(object sender, WebBrowserNavigatingEventArgs e)
            {
                if (e.Url != new Uri(Global.BuildFilePath(projFldr, "TMP1.htm")))
                {
                    e.Cancel = true;

                    // Local file links that are not network paths trigger a warning, unless the
                    // user has set the flag to suppress it.
                    if (!Global.IsNetworkPath(e.Url.LocalPath) && e.Url.AbsoluteUri.StartsWith("file://") && ignoreRelativeUrlWarn != "true")
                    {
                        RelativeUrlWarnDialog dlg = new RelativeUrlWarnDialog(this);
                        dlg.ShowDialog();
                    }

                    // Reuses an open viewer; a closed or hidden one is replaced with a new
                    // instance.
                    if (linkTestDlg == null || ! linkTestDlg.Visible)
                        linkTestDlg = new UrlViewer();

                    linkTestDlg.Url = e.Url;
                    linkTestDlg.Show();
                    linkTestDlg.Focus();
                }
            };

            // Placement 1 restores the saved size and location, 2 maximises, and any other value
            // keeps the designer default; FormMain_FormClosed writes these codes.
            if (Cmm.Properties.Settings.Default.mainFormPlacement == 1)
            {
                Global.SetFormSize(this, Cmm.Properties.Settings.Default.mainFormSize, MIN_FORM_DIMENSION, MIN_FORM_DIMENSION);
                // Stores the size actually applied, which SetFormSize may have raised to the
                // minimum, so the adjusted value is what gets persisted.
                Cmm.Properties.Settings.Default.mainFormSize = this.Size;

                Global.SetFormLocation(this, Cmm.Properties.Settings.Default.mainFormLocation);
                Cmm.Properties.Settings.Default.mainFormLocation = this.Location;
            }
            else if (Cmm.Properties.Settings.Default.mainFormPlacement == 2)
            {
                this.WindowState = FormWindowState.Maximized;
            }

            // Reopens the separate preview window if it was open at the last close.
            if (Cmm.Properties.Settings.Default.previewOpen)
            {
                showPreviewWindow();
                // just makes sure it will only popup if last time it closed in the main window
                Cmm.Properties.Settings.Default.previewOpen = false; 
            }

            // An empty history string yields an empty list rather than a list with one empty
            // entry.
            projFldrHistList = CreateHistoryList(projFldrHist);

            // F1 on this form opens the table of contents at Global.HelpUrl.
            HelpProvider hp = new HelpProvider();
            hp.SetHelpNavigator(this, HelpNavigator.TableOfContents);
            hp.HelpNamespace = Global.HelpUrl;
        }

        /// <summary>
        /// True only for type 0; every other value is treated as vertical.
        /// </summary>
        internal bool IsHorizontalMenu()
        {
            return menuInfoMenuType == 0;
        }

        /// <summary>
        /// Replaces the tree with the given menu data and binds fresh data objects to all five
        /// grids. The data must yield at least one top-level node, because Nodes[0] is selected.
        /// </summary>
        private void InitGUI(string xmlDataTxt)
        {
            previewBackgroundToolStripMenuItem.Enabled = true;

            // Suspends redrawing while the tree is cleared and refilled.
            treeView.BeginUpdate();

            if (treeView.Nodes.Count != 0)
                treeView.Nodes.Clear();

            loadTreeFromData(xmlDataTxt);

            treeView.ExpandAll();
            treeView.EndUpdate();

            // Selecting a node raises AfterSelect, which enables the commands that fit that node.
            treeView.SelectedNode = treeView.Nodes[0];

            // The grids get new objects only after the tree is loaded; each object is given this
            // form and its own grid.
            gridOutput.SelectedObject = new OutputData(this, gridOutput);
            gridContent.SelectedObject = new ContentData(this, gridContent);
            gridNormal.SelectedObject = new AppearanceData(this, gridNormal);
            gridOver.SelectedObject = new AppearanceData(this, gridOver);
            gridAll.SelectedObject = new AppearanceData(this, gridAll);
        }

        /// <summary>
        /// Renders the whole tree from level 0 and swaps it into the container element. It depends
        /// on the loaded page having an element with MENU_CONT as its id.
        /// </summary>
        internal void UpdateMenuFromTree()
        {
            string menuHtml = GetHTMLfromTreeNodes(treeView.Nodes, 0);
            browser.Document.GetElementById(MENU_CONT).InnerHtml = menuHtml;
        }

        /// <summary>
        /// Resets every config value to its default first, so a missing file or a missing element
        /// leaves the default in place. This mirrors SaveConfigFile, which omits values that are
        /// still at their defaults.
        /// </summary>
        private void LoadConfigFileValues()
        {
            string projCfgFile = Global.BuildFilePath(projFldr, "cm-config.xml");
            projVersion = 0.0f;
            dtd = Cmm.Properties.Resources.DTD_NAME_HTML_401_TRANS;
            menuContWidth = DEF_MENU_WIDTH;
            menuStretch = false;
            menuCenter = false;

            if (File.Exists(projCfgFile))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;

                // Skips comments and whitespace, so only elements and text reach the loop.
                XmlReader reader = XmlReader.Create(projCfgFile, settings);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Matches elements by name at any depth and ignores unknown names;
                        // ReadString takes the text content of the element.
                        switch (reader.Name)
                        {
                            case CONFIG_TAG_PROJ_VER:
                                projVersion = International.StringToFloat(reader.ReadString().Trim());
                                break;

                            case CONFIG_TAG_DTD:
                                dtd = reader.ReadString().Trim();
                                break;

                            case CONFIG_TAG_MENU_CONT_WIDTH:
                                // uint.Parse throws on text that is empty, negative or not a
                                // number.
                                menuContWidth = uint.Parse(reader.ReadString().Trim());
                                break;

                            case CONFIG_TAG_MENU_STRETCH:
                                // Only "true" after trimming sets the option; "True" or "1" leave
                                // it false.
                                menuStretch = reader.ReadString().Trim() == "true";
                                break;

                            case CONFIG_TAG_MENU_CENTER:
                                menuCenter = reader.ReadString().Trim() == "true";
                                break;
                        }
                    }
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Writes cm-config.xml from the current fields, replacing any existing file. The version
        /// is always PROJ_VER; the other values are written only when they differ from the defaults
        /// that LoadConfigFileValues assumes.
        /// </summary>
        private void SaveConfigFile()
        {
            string projCfgFile = Global.BuildFilePath(projFldr, "cm-config.xml");

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Three spaces, the same as INDENT_WIDTH.
            settings.IndentChars = "   ";

            XmlWriter xmlWriter = XmlWriter.Create(projCfgFile, settings);

            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement(CONFIG_TAG_ROOT);

            xmlWriter.WriteStartElement(CONFIG_TAG_PROJ_VER);
            xmlWriter.WriteString(PROJ_VER.ToString());
            xmlWriter.WriteEndElement();

            if (dtd != Cmm.Properties.Resources.DTD_NAME_HTML_401_TRANS)
            {
                xmlWriter.WriteStartElement(CONFIG_TAG_DTD);
                xmlWriter.WriteString(dtd);
                xmlWriter.WriteEndElement();
            }

            if (menuStretch)
            {
                xmlWriter.WriteStartElement(CONFIG_TAG_MENU_STRETCH);
                xmlWriter.WriteString("true");
                xmlWriter.WriteEndElement();
            }

            if (menuContWidth != DEF_MENU_WIDTH)
            {
                xmlWriter.WriteStartElement(CONFIG_TAG_MENU_CONT_WIDTH);
                xmlWriter.WriteString(menuContWidth.ToString());
                xmlWriter.WriteEndElement();
            }

            if (menuCenter)
            {
                xmlWriter.WriteStartElement(CONFIG_TAG_MENU_CENTER);
                xmlWriter.WriteString("true");
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
            // Close closes the root element and flushes the file.
            xmlWriter.Close();
        }

        /// <summary>
        /// Parses the menu data and fills treeView. Setting XmlResolver to null stops the document
        /// from loading external resources, such as a referenced DTD.
        /// </summary>
        private void loadTreeFromData(string xmlDataTxt)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlDataTxt);

            XmlAttributeCollection menuInfoAttrib = xmlDoc.DocumentElement.Attributes;

            // Reset first, so data without a type attribute gives a horizontal menu.
            menuInfoMenuType = 0;
            for (int i = 0; i < menuInfoAttrib.Count; i++)
            {
                if (menuInfoAttrib[i].Name == DATA_ATR_MENUINFO_TYPE)
                    menuInfoMenuType = int.Parse(menuInfoAttrib[i].Value);
            }

            // Starts at the root's first child, the outer menu wrapper that GetXmlfromTreeNodes
            // writes; its children become the top-level nodes. Example: menuinfo > menu > item
            // lbTxt="A" gives one root node "A".
            loadTreeFromDataWorker(xmlDoc.DocumentElement.FirstChild, treeView.Nodes);
        }

        /// <summary>
        /// Adds one tree node for each menu or item child of xmlNode, and recurses into menu
        /// elements. Other node kinds, such as text, are skipped.
        /// </summary>
        private void loadTreeFromDataWorker(XmlNode xmlNode, TreeNodeCollection treeNodes)
        {
            XmlNodeList ctlList = xmlNode.ChildNodes;
            for (int i = 0; i < ctlList.Count; i++)
            {
                XmlNode ctlNode = ctlList[i];
                if (ctlNode.Name == DATA_TAG_MENU || ctlNode.Name == DATA_TAG_ITEM)
                {
                    XmlAttributeCollection attrib = ctlNode.Attributes;

                    MyTreeNode ctlTreeNode = new MyTreeNode();

                    // Keeps the element name; MaybeEnableMenuItemsExceptUndo and DeleteTreeNode
                    // read it later.
                    ctlTreeNode.tagName = ctlNode.Name;

                    // Unknown attributes are ignored. A missing url or target stays null, and the
                    // writers output a null url as "#".
                    for (int j = 0; j < attrib.Count; j++)
                    {
                        if (attrib[j].Name == DATA_ATR_LABEL_TEXT)
                            ctlTreeNode.Text = attrib[j].Value;
                        else if (attrib[j].Name == DATA_ATR_URL)
                            ctlTreeNode.url = attrib[j].Value;
                        else if (attrib[j].Name == DATA_ATR_TARGET)
                            ctlTreeNode.target = attrib[j].Value;
                    }

                    treeNodes.Add(ctlTreeNode);

                    // Only menu elements are searched for children; anything inside an item is
                    // dropped.
                    if (ctlNode.Name == DATA_TAG_MENU)
                        loadTreeFromDataWorker(ctlNode, ctlTreeNode.Nodes);
                }
            }
        }

        /// <summary>
        /// Example: type 1 gives ` type="1"`; type 0 gives an empty string, which loads back as 0.
        /// </summary>
        private string GetMenuInfoAttribs()
        {
            return menuInfoMenuType != 0 ? " type=\"" + menuInfoMenuType + "\"" : string.Empty;
        }

        private string EscapeTextForXml(string s)
        {
            // A bare '&' becomes "&amp;", but a '&' that already begins &amp;, &lt;, &apos; or a
            // numeric reference is left alone, so text that is escaped twice stays the same. The
            // '&' in "&gt;" or "&quot;" is still escaped. Example: "A & B&amp;C" becomes "A &amp;
            // B&amp;C".
            s = Regex.Replace(s, "&(?!amp;|lt;|apos;|#\\d+;)", "&amp;");
            // The ampersand step must come first. The "&lt;" produced below is protected by its
            // lookahead, but "&gt;" and the quote reference would not be, and running it later
            // would turn "&gt;" into "&amp;gt;".
            s = Regex.Replace(s, "\"", "&#034;");
            s = Regex.Replace(s, "<", "&lt;");
            s = Regex.Replace(s, ">", "&gt;");
            // Non-breaking space U+00A0 becomes the numeric reference 160.
            s = Regex.Replace(s, "\u00A0", "&#160;");

            return s;
        }

        /// <summary>
        /// Builds the menu data text recursively. Only the outermost call, at level 0, adds the
        /// resource header, the menuinfo root and the menu wrapper. Nested calls receive level+1
        /// and add one more, so each nesting step adds 6 spaces: top items sit at 6 spaces, their
        /// children at 12 and grandchildren at 18.
        /// </summary>
        private string GetXmlfromTreeNodes(TreeNodeCollection treeNodes, int level)
        {
            string xmlText = string.Empty;

            if (level == 0)
            {
                xmlText = Cmm.Properties.Resources.MENU_DATA_HEADER + Environment.NewLine;
                xmlText += "<menuinfo" + GetMenuInfoAttribs() + ">" + Environment.NewLine;
                xmlText += string.Empty.PadLeft(INDENT_WIDTH) + "<menu>" + Environment.NewLine;
            }
            else
                level++;

            foreach (TreeNode t in treeNodes)
            {
                MyTreeNode tn = (MyTreeNode)t;

                // A null url is written as "#". An empty label or target drops its attribute,
                // while url is always present.
                string url = tn.url != null ? tn.url : "#";
                string labelText = tn.Text != null && tn.Text != string.Empty ? " lbTxt=\"" + EscapeTextForXml(tn.Text) + "\"" : string.Empty;

                string attrText = " url=\"" + EscapeTextForXml(url) + "\"";
                string targetText = tn.target != null && tn.target != string.Empty ? " target=\"" + EscapeTextForXml(tn.target) + "\"" : string.Empty;
                string attribs = attrText + targetText + labelText;

                // The element name comes from whether the node has children, not from tagName: a
                // node with children is written as menu and a leaf as item.
                if (tn.Nodes.Count > 0)
                {
                    xmlText += XmlIndentString(level) + "<menu" + attrText + targetText + labelText + ">" + Environment.NewLine;
                    xmlText += GetXmlfromTreeNodes(tn.Nodes, level + 1);
                    xmlText += XmlIndentString(level) + "</menu>" + Environment.NewLine;
                }
                else
                    xmlText += XmlIndentString(level) + "<item" + attribs + "/>" + Environment.NewLine;
            }

            // Only the outermost call closes the wrapper and the root.
            if (level == 0)
            {
                xmlText += string.Empty.PadLeft(INDENT_WIDTH) + "</menu>" + Environment.NewLine;
                xmlText += "</menuinfo>";
            }

            return xmlText;
        }

        /// <summary>
        /// Example: level 2 gives 6 spaces.
        /// </summary>
        private static string HtmlIndentString(int level)
        {
            return string.Empty.PadLeft(level * INDENT_WIDTH);
        }

        /// <summary>
        /// Adds a base of two indent steps for the wrapper elements; level 0 gives 6 spaces and
        /// level 2 gives 12.
        /// </summary>
        private static string XmlIndentString(int level)
        {
            return string.Empty.PadLeft(INDENT_WIDTH * 2 + level * INDENT_WIDTH);
        }

        /// <summary>
        /// Renders one ul per collection, with an li and an a element for each node, and recurses
        /// into nodes with children. The level doubles up as in the XML writer: the top ul sits at
        /// 0 spaces and its li at 3, a nested ul at 6 and its li at 9.
        /// </summary>
        private string GetHTMLfromTreeNodes(TreeNodeCollection treeNodes, int level)
        {
            string htmlText = string.Empty;

            if (level != 0)
                level++;

            bool subMenu = false;

            // At the top of a horizontal menu, subMenu stays false, so the outer ul never gets
            // arrow-pad. Vertical menus and every nested level get it when any node in the list
            // has children.
            if (level != 0 || !IsHorizontalMenu())
                foreach (TreeNode t in treeNodes)
                {
                    if (t.Nodes.Count > 0)
                    {
                        subMenu = true;
                        break;
                    }
                }

            // Only the outermost list gets the cm-nav id.
            string idstr = level == 0 ? " id=\"cm-nav\"" : string.Empty;
            string arrowPad = subMenu ? " class=\"arrow-pad\"" : string.Empty;

            htmlText += HtmlIndentString(level) + "<ul" + idstr + arrowPad + ">" + Environment.NewLine;
            foreach (TreeNode t in treeNodes)
            {
                MyTreeNode tn = (MyTreeNode)t;

                string url = tn.url != null ? tn.url : "#";

                arrowPad = string.Empty;
                if (tn.Nodes.Count > 0)
                {
                    // A node with children gets the class "arrow", plus "no-click" when its url is
                    // "#". Example: a node with a null url and one child gives class="arrow
                    // no-click".
                    arrowPad = " class=\"arrow";
                    if (url == "#")
                        arrowPad += " no-click";
                    arrowPad += "\"";
                }
                string refStr = " href=\"" + url + "\"";
                string target = tn.target != null ? " target=\"" + tn.target + "\"" : string.Empty;

                htmlText += HtmlIndentString(level + 1) + "<li><a" + refStr + target + arrowPad + ">" + tn.Text + "</a>";

                if (tn.Nodes.Count > 0)
                {
                    htmlText += Environment.NewLine;
                    htmlText += GetHTMLfromTreeNodes(tn.Nodes, level + 1);
                    htmlText += HtmlIndentString(level + 1);
                }

                htmlText += "</li>" + Environment.NewLine;
            }
            // The outermost closing tag has no trailing newline; GetTestFileText adds its own
            // newlines when it wraps the content.
            htmlText += HtmlIndentString(level) + "</ul>" + (level != 0 ? Environment.NewLine : string.Empty);

            return htmlText;
        }

        /// <summary>
        /// Parses the stored ARGB string; text that is not an integer makes int.Parse throw.
        /// </summary>
        internal Color GetBrowserBackgroundColor()
        {
            return Color.FromArgb(int.Parse(browserBackground));
        }

        /// <summary>
        /// Builds a 16 by 16 swatch filled with the preview colour and framed by a black rectangle;
        /// drawing to Width - 1 keeps the right and bottom edges inside the bitmap.
        /// </summary>
        private void SetBrowserBackgroundToolStripMenuItemIcon()
        {
            Color c = GetBrowserBackgroundColor();

            Graphics wg = CreateGraphics();
            Bitmap b = new Bitmap(16, 16, wg);
            Graphics g = Graphics.FromImage(b);

            Brush brush = new SolidBrush(c);

            g.FillRectangle(brush, 0, 0, b.Width, b.Height);
            g.DrawRectangle(Pens.Black, 0, 0, b.Width - 1, b.Height - 1);

            brush.Dispose();
            g.Dispose();
            wg.Dispose();

            // The swatch it replaces is let go of.
            Image old = previewBackgroundToolStripMenuItem.Image;
            previewBackgroundToolStripMenuItem.Image = b;
            if (old != null)
                old.Dispose();
        }

        /// <summary>
        /// Stores the colour as an ARGB string, applies it to the loaded page and redraws the
        /// swatch, the same three steps the colour menu handler performs.
        /// </summary>
        private void SetBrowserBackgroundColor(Color c)
        {
            browserBackground = c.ToArgb().ToString();
            browser.Document.BackColor = c;

            SetBrowserBackgroundToolStripMenuItemIcon();
        }

        /// <summary>
        /// The three undo controls are always switched together, and the source decides which path
        /// undo_Click takes.
        /// </summary>
        internal void EnableAllUndo(UndoSource source)
        {
            toolStripButtonUndo.Enabled = tsiUndo.Enabled = cmiUndo.Enabled = true;
            undoSource = source;
        }

        /// <summary>
        /// Leaves undoSource and treeUndoInfo untouched; only the controls are disabled.
        /// </summary>
        private void DisableAllUndo()
        {
            toolStripButtonUndo.Enabled = tsiUndo.Enabled = cmiUndo.Enabled = false;
        }

        /// <summary>
        /// Moves the previewCont panel, with the browser inside it, into a separate window and
        /// collapses the right pane. When that window closes, the panel returns to the right pane.
        /// </summary>
        private void showPreviewWindow()
        {
            mainSplit.Panel2Collapsed = true;
           
            if (browserPreview == null || browserPreview.IsDisposed)
            {
                browserPreview = new MenuPreviewWindow();
                if (browserPreviewLocation != Point.Empty) // makes sure user preview location will persist
                {
                    browserPreview.StartPosition = FormStartPosition.Manual;
                    browserPreview.Location = browserPreviewLocation;
                }

                btnShowSepWin.Visible = false;

                // Adding the panel to the new window takes it out of the split pane.
                browserPreview.Controls.Add(this.previewCont);
            }

            browserPreview.FormClosed += delegate(object browserPreview_sender, FormClosedEventArgs browserPreview_e)
            {
                // Size and location are saved only while the window is in its normal state, so
                // maximised bounds are never stored.
                if (browserPreview.WindowState == FormWindowState.Normal)
                {
                    Cmm.Properties.Settings.Default.previewFormSize = browserPreview.Size;
                    Cmm.Properties.Settings.Default.previewFormLocation = browserPreview.Location;
                    Cmm.Properties.Settings.Default.useDefaultPreviewFormPlacement = false;
                }

                // Remembered for the rest of the session whatever the window state, for
                // showPreviewWindow to reuse.
                browserPreviewLocation = browserPreview.Location;

                btnShowSepWin.Visible = true;

                mainSplit.Panel2Collapsed = false;
                mainSplit.Panel2.Controls.Add(this.previewCont);
            };

            browserPreview.Show();
        }

        private void btnShowSepWin_Click(object sender, EventArgs e)
        {
            showPreviewWindow();
        }

        /// <summary>
        /// Persists preferences, window placement and the project config, then deletes the
        /// temporary preview pages.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Reg.SetKeyAsString(REG_KEY_IGNORE_PROJ_OVERWRITE, ignoreProjOverwrite);
            Reg.SetKeyAsString(REG_KEY_BROWSER_BACKGROUND, browserBackground);
            Reg.SetKeyAsString(REG_KEY_IGNORE_RELATIVE_URL_WARN, ignoreRelativeUrlWarn);
            Reg.SetKeyAsString(REG_KEY_IGNORE_CENTER_PROP_SET_MSG, ignoreCenterPropSet);
            Reg.SetKeyAsString(REG_KEY_IGNORE_STRETCH_PROP_SET_MSG, ignoreStretchPropSet);

            if (projFldrHistList != null)
                Reg.SetKeyAsString(REG_KEY_PROJ_FOLDER_HISTORY, CreateHistoryString(projFldrHistList));

            if (Cmm.Properties.Settings.Default.resetToDefaultFormPlacement) // keep the default width and the default location
            {
                Cmm.Properties.Settings.Default.resetToDefaultFormPlacement = false;
                Cmm.Properties.Settings.Default.mainFormPlacement = 0;
                Cmm.Properties.Settings.Default.useDefaultPreviewFormPlacement = true;
                Cmm.Properties.Settings.Default.previewOpen = false;
            }
            else // preserve the form width and location as they are
            {
                // Normal state saves bounds with code 1. Any other state is stored as 2, which the
                // constructor restores as maximised.
                if (this.WindowState == FormWindowState.Normal)
                {
                    Cmm.Properties.Settings.Default.mainFormSize = this.Size;
                    Cmm.Properties.Settings.Default.mainFormLocation = this.Location;
                    Cmm.Properties.Settings.Default.mainFormPlacement = 1;
                }
                else
                {
                    Cmm.Properties.Settings.Default.mainFormPlacement = 2;
                }

                // previewOpen true makes the next start reopen the separate preview window.
                if (browserPreview != null && browserPreview.Visible)
                {
                    Cmm.Properties.Settings.Default.previewFormSize = browserPreview.Size;
                    Cmm.Properties.Settings.Default.previewFormLocation = browserPreview.Location;
                    Cmm.Properties.Settings.Default.useDefaultPreviewFormPlacement = false;
                    Cmm.Properties.Settings.Default.previewOpen = true;
                }
            }

            // The config file is saved on close only when a project is open.
            if (projFldr != null)
                SaveConfigFile();

            // Writes the Settings changes made above.
            Cmm.Properties.Settings.Default.Save();

            // Stops the browser before its temporary pages are deleted.
            browser.Stop();

            // TMP1.htm and TMP2.htm are written by newProject_Click.
            if (projFldr != null && File.Exists(Global.BuildFilePath(projFldr, "TMP1.htm")))
                File.Delete(Global.BuildFilePath(projFldr, "TMP1.htm"));
            if (projFldr != null && File.Exists(Global.BuildFilePath(projFldr, "TMP2.htm")))
                File.Delete(Global.BuildFilePath(projFldr, "TMP2.htm"));
        }

        /// <summary>
        /// Example: "a;b" gives ["a", "b"]. The empty case is handled apart, because splitting an
        /// empty string would give one empty entry.
        /// </summary>
        private System.Collections.ArrayList CreateHistoryList(string histString)
        {
            if (histString != string.Empty)
            {
                return new System.Collections.ArrayList(histString.Split(';'));
            }

            return new System.Collections.ArrayList();
        }

        /// <summary>
        /// Joins the list with ';' and keeps at most HISTORY_BUF_MAX entries from the front. Since
        /// i++ runs only after MoveNext succeeds, i passes 0 to 29 and the 31st check fails, so a
        /// list of 35 entries gives the first 30.
        /// </summary>
        private string CreateHistoryString(System.Collections.ArrayList list)
        {
            System.Collections.IEnumerator enumerator = list.GetEnumerator();

            string result = string.Empty;
            uint i = 0;
            while (enumerator.MoveNext() && i++ < HISTORY_BUF_MAX)
            {
                string arrayElem = (string)enumerator.Current;
                if (result == string.Empty)
                    result = arrayElem;
                else
                    result += ";" + arrayElem;
            }

            return result;
        }

        /// <summary>
        /// Clears preferences at once. Window placement is reset only at close, through the
        /// resetToDefaultFormPlacement flag read in FormMain_FormClosed.
        /// </summary>
        private void resetApplicationSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Global.QuestionBox(Cmm.Properties.Resources.APP_SETTINGS_QUESTION, MessageBoxIcon.Question))
            {
                Cmm.Properties.Settings.Default.resetToDefaultFormPlacement = true;
                browserBackground = Color.White.ToArgb().ToString();
                browser.Document.BackColor = Color.White;
                projFldrHistList.Clear();
                ignoreRelativeUrlWarn = string.Empty;
                ignoreCenterPropSet = string.Empty;
                ignoreStretchPropSet = string.Empty;

                Global.OkBox(Cmm.Properties.Resources.APP_SETTINGS_RESET);
            }
        }

        /// <summary>
        /// Whatever GetColor returns after the dialog closes is stored, applied and drawn into the
        /// swatch.
        /// </summary>
        private void previewBackgroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Color c = GetBrowserBackgroundColor();

            MyColorDialog cd = new MyColorDialog(c, false);

            cd.ShowDialog();

            c = cd.GetColor();

            browserBackground = c.ToArgb().ToString();
            browser.Document.BackColor = c;

            SetBrowserBackgroundToolStripMenuItemIcon();
        }

        /// <summary>
        /// Returns the collection holding the selected node: the tree's root collection for a
        /// top-level node, otherwise the parent's children. A node must be selected.
        /// </summary>
        private TreeNodeCollection GetParentTreeNodeCollection()
        {
            return (treeView.SelectedNode.Parent == null) ? treeView.Nodes : treeView.SelectedNode.Parent.Nodes;
        }

        /// <summary>
        /// The enabled state of the Save menu item doubles as the unsaved-changes flag; setting it
        /// switches the Save menu item and the Save button together.
        /// </summary>
        private bool ChangesMade
        {
            get
            {
                return tsiSave.Enabled;
            }
            set
            {
                tsiSave.Enabled = toolStripBtnSaveProject.Enabled = value;
            }
        }

        /// <summary>
        /// Refuses to remove the only top-level node, so the tree never becomes empty and InitGUI's
        /// Nodes[0] stays valid. The last child inside a submenu may still be removed.
        /// </summary>
        private bool CanRemove()
        {
            if (treeView.SelectedNode.Parent == null && treeView.Nodes.Count == 1)
            {
                Global.OkBox(Cmm.Properties.Resources.CANT_REMOVE_ONLY_ELEMENT);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts right after the selected node at the same level and records it for undo.
        /// Example: with the selection at index 2, the new node lands at index 3.
        /// </summary>
        private void InsertTreeNode(TreeNode srcTreeNode, TreeUndoType type)
        {
            treeUndoInfo = new TreeUndoInfo();
            treeUndoInfo.targetNode = srcTreeNode;
            treeUndoInfo.type = type;
           
            GetParentTreeNodeCollection().Insert(treeView.SelectedNode.Index + 1, srcTreeNode);

            UpdateMenuFromTree();
        }

        /// <summary>
        /// Records where the node was so UndoTree can put it back, then detaches it and re-renders.
        /// </summary>
        private void DeleteTreeNode(TreeNode srcTreeNode, TreeUndoType type)
        {
            MyTreeNode parent = (MyTreeNode)srcTreeNode.Parent;
            {
                treeUndoInfo = new TreeUndoInfo();
                treeUndoInfo.targetNode = srcTreeNode;
                treeUndoInfo.parent = parent;
                treeUndoInfo.type = type;

                // Removing a parent's only child turns the parent into an item; undo then re-adds
                // the node with Add, since the collection is empty and no index is needed.
                if (parent != null && parent.Nodes.Count == 1)
                {
                    parent.tagName = DATA_TAG_ITEM;
                    treeUndoInfo.insertBackAsChild = true;
                }
                else // necessary for insert into the same position
                    treeUndoInfo.insertAtIndex = srcTreeNode.Index;

                srcTreeNode.Remove();
            }
            UpdateMenuFromTree();
        }

        /// <summary>
        /// Swaps the selected node with its previous sibling, which must exist; the command is
        /// enabled only when PrevNode is non-null. Trace for [A,B,C] with C selected at index 2:
        /// both removals give [A], inserting C at 1 gives [A,C], and inserting B at 2 gives
        /// [A,C,B].
        /// </summary>
        private void MoveTreeNodeUp()
        {
            ChangesMade = true;

            treeUndoInfo = new TreeUndoInfo();
            treeUndoInfo.type = TreeUndoType.Up;

            TreeNode selNode = treeView.SelectedNode;
            TreeNodeCollection tnCollection = GetParentTreeNodeCollection();

            // remove the two elems and re-add in reverse order

            int selIndex = selNode.Index;
            TreeNode prevNode = selNode.PrevNode;
            selNode.Remove();
            prevNode.Remove();
            tnCollection.Insert(selIndex - 1, selNode);
            tnCollection.Insert(selIndex, prevNode);

            UpdateMenuFromTree();
            // The selection is set again because removing the node from the tree may have moved
            // it.
            treeView.SelectedNode = selNode;
        }

        /// <summary>
        /// Swaps the selected node with its next sibling, which must exist. Trace for [A,B,C] with
        /// A selected at index 0: removals give [C], inserting B at 0 gives [B,C], and inserting A
        /// at 1 gives [B,A,C].
        /// </summary>
        private void MoveTreeNodeDown()
        {
            ChangesMade = true;

            treeUndoInfo = new TreeUndoInfo();
            treeUndoInfo.type = TreeUndoType.Down;

            TreeNode selNode = treeView.SelectedNode;
            TreeNodeCollection tnCollection = GetParentTreeNodeCollection();

            // remove the two elems and re-add in reverse order

            int selIndex = selNode.Index;
            TreeNode nextNode = selNode.NextNode;
            selNode.Remove();
            nextNode.Remove();
            tnCollection.Insert(selIndex, nextNode);
            tnCollection.Insert(selIndex + 1, selNode);

            UpdateMenuFromTree();
            treeView.SelectedNode = selNode;
        }

        /// <summary>
        /// Appends the node as the last child of the selected node and records it so undo can
        /// remove it.
        /// </summary>
        private void AddSubMenu(TreeNode treeNodeChild)
        {
            TreeNode parent = treeView.SelectedNode;

            treeView.SelectedNode.Nodes.Add(treeNodeChild);

            treeUndoInfo = new TreeUndoInfo();
            treeUndoInfo.targetNode = treeNodeChild;
            treeUndoInfo.parent = parent;
            treeUndoInfo.type = TreeUndoType.AddChild;

            UpdateMenuFromTree();
            // Expands the parent so the new child is visible.
            parent.Expand();

            EnableAllUndo(UndoSource.Tree);
        }

        /// <summary>
        /// Copies text, url, target and tagName into a new node without children; CloneTreeNodes
        /// supplies the children.
        /// </summary>
        private MyTreeNode CreateClonedTreeNode(MyTreeNode srcTreeNode)
        {
            MyTreeNode dstTreeNode = new MyTreeNode();
            dstTreeNode.Text = srcTreeNode.Text;
            dstTreeNode.url = srcTreeNode.url;
            dstTreeNode.target = srcTreeNode.target;
            dstTreeNode.tagName = srcTreeNode.tagName;

            return dstTreeNode;
        }

        /// <summary>
        /// Deep copy: each clone is the last node added to tncDst, so index Count - 1 picks it as
        /// the target for its own children.
        /// </summary>
        private void CloneTreeNodes(TreeNodeCollection tncSrc, TreeNodeCollection tncDst)
        {
            foreach (TreeNode srcTreeNode in tncSrc)
            {
                tncDst.Add(CreateClonedTreeNode((MyTreeNode)srcTreeNode));
                if (srcTreeNode.Nodes.Count > 0)
                    CloneTreeNodes(srcTreeNode.Nodes, tncDst[tncDst.Count - 1].Nodes);
            }
        }

        /// <summary>
        /// Puts one copy of the node into the clipboard tree, replacing anything there before. The
        /// children are taken from the selected node, so callers pass the selected node.
        /// </summary>
        private void CopyTreeNodeToClipboard(TreeNode srcTreeNode)
        {
            if (clipTreeView == null)
                clipTreeView = new TreeView();
            else
                clipTreeView.Nodes.Clear();

            TreeNode clipNode = CreateClonedTreeNode((MyTreeNode)srcTreeNode);

            clipTreeView.Nodes.Add(clipNode);

            CloneTreeNodes(treeView.SelectedNode.Nodes, clipNode.Nodes);
        }

        /// <summary>
        /// Clones the clipboard subtree again, so the same clipboard can be pasted any number of
        /// times. It requires clipTreeView to be set, which only copy or cut do.
        /// </summary>
        private void PasteTreeNode(TreeUndoType treeUndoType)
        {
            ChangesMade = true;

            TreeNode srcTreeNode = clipTreeView.Nodes[0];
            MyTreeNode tn = CreateClonedTreeNode((MyTreeNode)srcTreeNode);
            CloneTreeNodes(srcTreeNode.Nodes, tn.Nodes);

            if (treeUndoType == TreeUndoType.AddSibling)
                InsertTreeNode(tn, treeUndoType);
            else // TreeUndoType.AddChild
                AddSubMenu(tn);

            treeView.SelectedNode = tn;

            // Recomputes the commands for the pasted node, which is now selected.
            MaybeEnableMenuItemsExceptUndo(tn);

            EnableAllUndo(UndoSource.Tree);
        }

        /// <summary>
        /// Sets the state of insert, move and paste commands for the given node. Add Sub Menu and
        /// paste need tagName to be menu or item. Move Up or Move Down needs a sibling on that
        /// side, and paste also needs something in the clipboard.
        /// </summary>
        private void MaybeEnableMenuItemsExceptUndo(MyTreeNode treeNode)
        {
            bool isRootMenuItem = treeNode.Parent == null;
            bool canInsertMenuItem = treeNode.tagName == DATA_TAG_MENU || treeNode.tagName == DATA_TAG_ITEM;
            tsiAddSubMenu.Enabled = cmiAddSubMenu.Enabled = canInsertMenuItem;
            tsBtnMoveUp.Enabled = tsiMoveUp.Enabled = cmiMoveUp.Enabled = treeNode.PrevNode != null;
            tsBtnMoveDown.Enabled = tsiMoveDown.Enabled = cmiMoveDown.Enabled = treeNode.NextNode != null;

            bool enablePaste = clipTreeView != null && canInsertMenuItem;
            tsiPasteAtSameLevel.Enabled = cmiPaste.Enabled = tsiPasteAsSubMenu.Enabled = cmiPasteAsSub.Enabled = enablePaste;
        }

        /// <summary>
        /// Inserts a new leaf after the selection at the same level and selects it.
        /// </summary>
        private void treeInsert_Click(object sender, EventArgs e)
        {
            ChangesMade = true;

            MyTreeNode ntn = new MyTreeNode();
            ntn.Text = DEFAULT_ELEM_TEXT;
            ntn.tagName = DATA_TAG_ITEM;

            InsertTreeNode(ntn, TreeUndoType.AddSibling);
            treeView.SelectedNode = ntn;

            EnableAllUndo(UndoSource.Tree);
        }

        /// <summary>
        /// Adds a new leaf as the last child of the selection; the selection does not move.
        /// </summary>
        private void treeAddSub_Click(object sender, EventArgs e)
        {
            ChangesMade = true;

            MyTreeNode ctn = new MyTreeNode();
            ctn.Text = DEFAULT_ELEM_TEXT;
            ctn.tagName = DATA_TAG_ITEM;

            AddSubMenu(ctn);

            EnableAllUndo(UndoSource.Tree);
        }

        /// <summary>
        /// Chooses the next selection before deleting: the previous sibling, else the next one,
        /// else the parent. In the last case the parent exists, because CanRemove refuses a lone
        /// top-level node.
        /// </summary>
        private void treeDelete_Click(object sender, EventArgs e)
        {
            if (CanRemove())
            {
                ChangesMade = true;

                TreeNode deleted = treeView.SelectedNode;
                TreeNode s;

                if (deleted.PrevNode != null)
                    s = deleted.PrevNode;
                else if (deleted.NextNode != null)
                    s = deleted.NextNode;
                else
                    s = deleted.Parent;

                DeleteTreeNode(deleted, TreeUndoType.Remove);

                treeView.SelectedNode = s;
                EnableAllUndo(UndoSource.Tree);
            }
        }

        private void treeMoveUp_Click(object sender, EventArgs e)
        {
            MoveTreeNodeUp();
            EnableAllUndo(UndoSource.Tree);
        }

        private void treeMoveDown_Click(object sender, EventArgs e)
        {
            MoveTreeNodeDown();
            EnableAllUndo(UndoSource.Tree);
        }

        /// <summary>
        /// Works like delete, but copies the node to the clipboard first, since the copy must be
        /// taken before DeleteTreeNode detaches it.
        /// </summary>
        private void treeCut_Click(object sender, EventArgs e)
        {
            if (CanRemove())
            {
                ChangesMade = true;

                TreeNode removed = treeView.SelectedNode;
                TreeNode s;

                if (removed.PrevNode != null)
                    s = removed.PrevNode;
                else if (removed.NextNode != null)
                    s = removed.NextNode;
                else
                    s = removed.Parent;

                CopyTreeNodeToClipboard(removed);

                DeleteTreeNode(removed, TreeUndoType.Remove);

                treeView.SelectedNode = s;

                // The clipboard is now filled, so all four paste commands are enabled.
                tsiPasteAtSameLevel.Enabled = tsiPasteAsSubMenu.Enabled = cmiPaste.Enabled = cmiPasteAsSub.Enabled = true;

                EnableAllUndo(UndoSource.Tree);
            }
        }

        private void treeCopy_Click(object sender, EventArgs e)
        {
            CopyTreeNodeToClipboard(treeView.SelectedNode);

            tsiPasteAtSameLevel.Enabled = tsiPasteAsSubMenu.Enabled = cmiPaste.Enabled = cmiPasteAsSub.Enabled = true;
        }

        private void treePaste_Click(object sender, EventArgs e)
        {
            PasteTreeNode(TreeUndoType.AddSibling);
        }

        private void treePasteAsSub_Click(object sender, EventArgs e)
        {
            PasteTreeNode(TreeUndoType.AddChild);
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // any tree action should cancel the prompt undo
            if (undoSource == UndoSource.Appearance)
                DisableAllUndo();

            // Every node in the tree is a MyTreeNode, so the cast holds.
            MyTreeNode tn = (MyTreeNode)e.Node;
            MaybeEnableMenuItemsExceptUndo(tn);

            gridContent.Refresh();
        }

        /// <summary>
        /// Reverts the recorded edit. Moves are undone by the opposite move on the current
        /// selection. Added nodes are removed. Removed nodes go back into their parent, or into the
        /// root collection when the parent is null.
        /// </summary>
        private void UndoTree()
        {
            if (treeUndoInfo.type == TreeUndoType.Up)
            {
                MoveTreeNodeDown();
                return;
            }
            else if (treeUndoInfo.type == TreeUndoType.Down)
            {
                MoveTreeNodeUp();
                return;
            }

            TreeNode deleted = treeUndoInfo.targetNode;

            if (treeUndoInfo.type == TreeUndoType.AddSibling)
            {
                deleted.Remove();
            }
            else
            {
                TreeNode parent = treeUndoInfo.parent;

                if (treeUndoInfo.type == TreeUndoType.AddChild)
                {
                    deleted.Remove();
                }
                else
                {
                    TreeNodeCollection treeNodes = parent != null ? parent.Nodes : treeView.Nodes;

                    if (treeUndoInfo.insertBackAsChild)
                    {
                        treeNodes.Add(deleted);
                    }
                    else
                    {
                        // Puts the node back at its old index among its former siblings.
                        treeNodes.Insert(treeUndoInfo.insertAtIndex, deleted);
                    }
                }
            }

            UpdateMenuFromTree();
        }

        /// <summary>
        /// Sets the public instance property by name on the grid's selected object through
        /// reflection, then refreshes the grid. dataType must be the type that declares the
        /// property.
        /// </summary>
        private void UndoProperty(Type dataType, PropertyGrid propertyGrid, string lastProperty, object lastVal)
        {
            PropertyInfo lastPropInfo = dataType.GetProperty(lastProperty, BindingFlags.Instance | BindingFlags.Public);
            lastPropInfo.SetValue(propertyGrid.SelectedObject, lastVal, null);
            propertyGrid.Refresh();
        }

        /// <summary>
        /// Undo is single-level: after one step every undo control is disabled. Undoing counts as a
        /// change, so Save is enabled.
        /// </summary>
        private void undo_Click(object sender, EventArgs e)
        {
            ChangesMade = true;

            if (undoSource == UndoSource.Tree)
                UndoTree();
            else if (undoSource == UndoSource.Content)
                UndoProperty(typeof(ContentData), lastPropGrid, lastPropName, lastPropVal);
            else if (undoSource == UndoSource.Output)
                UndoProperty(typeof(OutputData), lastPropGrid, lastPropName, lastPropVal);
            else
                UndoProperty(typeof(AppearanceData), lastPropGrid, lastPropName, lastPropVal);

            DisableAllUndo();
        }

        /// <summary>
        /// The tree and its commands are enabled only on the first tab, Content; coming back to
        /// that tab recomputes the commands for the selected node.
        /// </summary>
        private void mainTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tc = (TabControl)sender;
            treeView.Enabled = tc.SelectedIndex == 0;
            tsBtnAddSub.Enabled = tsBtnDelete.Enabled = tsBtnInsert.Enabled = tsBtnMoveDown.Enabled = tsBtnMoveUp.Enabled = tsiAddSubMenu.Enabled = tsiCopy.Enabled =
                tsiCut.Enabled = tsiDelete.Enabled = tsiInsert.Enabled = tsiMoveDown.Enabled = tsiMoveUp.Enabled = tsiPasteAsSubMenu.Enabled = tsiPasteAtSameLevel.Enabled =
                treeView.Enabled;

            if (treeView.Enabled)
                MaybeEnableMenuItemsExceptUndo((MyTreeNode)treeView.SelectedNode);
        }

        /// <summary>
        /// Full save, config included, and undo is cleared afterwards.
        /// </summary>
        private void saveProject_Click(object sender, EventArgs e)
        {
            SaveProject(true);

            Global.OkBox(Cmm.Properties.Resources.MSG_PROJECT_SAVED);

            DisableAllUndo();
        }

        /// <summary>
        /// Saves without the config file, then opens the generate dialog for the project folder.
        /// </summary>
        private void generate_Click(object sender, EventArgs e)
        {
            SaveProject(false);

            GenerateDialog generateDialog = new GenerateDialog(projFldr);
            generateDialog.ShowDialog();
        }

        /// <summary>
        /// Clears the changes flag and writes the stylesheet, the test page and the menu data; the
        /// config file is written only when full is true.
        /// </summary>
        private void SaveProject(bool full)
        {
            ChangesMade = false;
            tsiSave.Enabled = toolStripBtnSaveProject.Enabled = false;

            if(full)
                SaveConfigFile();

            Global.WriteFile(Global.BuildFilePath(projFldr, "cm-style.css"), Css.GetText(this, projFldr, null), false);

            Global.WriteFile(Global.BuildFilePath(projFldr, "pure-css-menu.htm"), GetTestFileText(), false);

            Global.WriteFile(Global.BuildFilePath(projFldr, "cm-data.xml"), GetXmlfromTreeNodes(treeView.Nodes, 0), true);
        }

        /// <summary>
        /// Offers to save unsaved work, asks for a new project, then copies the template files for
        /// the chosen orientation and loads the template menu. Every file after the dialog is built
        /// from projFldr.
        /// </summary>
        private void newProject_Click(object sender, EventArgs e)
        {
            if (ChangesMade && Global.QuestionBox(Cmm.Properties.Resources.MSG_PROJ_ASK_SAVE, MessageBoxIcon.Question))
            {
                SaveProject(true);
            }

            NewProjectDialog npd = new NewProjectDialog(this);
            
            // The doctype is reset to the default before the dialog opens.
            dtd = Cmm.Properties.Resources.DTD_NAME_HTML_401_TRANS;
           
            npd.ShowDialog();

            // Cancelling leaves the open project as it was.
            if (npd.DialogResult == DialogResult.Cancel)
                return;

            Global.AddToHistoryList(projFldr, projFldrHistList);

            Global.WriteFile(Global.BuildFilePath(projFldr, "TMP2.htm"), Cmm.Properties.Resources.NOOP_HTML, true);
            Global.WriteFile(Global.BuildFilePath(projFldr, "TMP1.htm"), Cmm.Properties.Resources.CLIENT_BROWSER, true);
            // This URL equals TMP1.htm, so the Navigating guard lets it load, and
            // DocumentCompleted then renders the tree into it.
            browser.Url = new Uri(Global.BuildFilePath(projFldr, "TMP1.htm"));

            File.Copy(Global.BuildFilePath(Global.TemplateFolder, "arrow-right.gif"), Global.BuildFilePath(projFldr, "arrow-right.gif"), true);

            bool horzMenu = npd.btnHorz.Checked;

            string tmplDataText = horzMenu ? Cmm.Properties.Resources.NEW_MENU_DATA_HORZ : Cmm.Properties.Resources.NEW_MENU_DATA_VERT;

            if (horzMenu)
            {
                File.Copy(Global.BuildFilePath(Global.TemplateFolder, "arrow-down.gif"), Global.BuildFilePath(projFldr, "arrow-down.gif"), true);
                File.Copy(Global.BuildFilePath(Global.TemplateFolder, "horizontal.css"), Global.BuildFilePath(projFldr, "cm-style.css"), true);
            }
            else
            {
                File.Copy(Global.BuildFilePath(Global.TemplateFolder, "vertical.css"), Global.BuildFilePath(projFldr, "cm-style.css"), true);
            }

            // The data is written and loaded into the tree before the test page is built, because
            // GetTestFileText renders the current tree.
            Global.WriteFile(Global.BuildFilePath(projFldr, "cm-data.xml"), tmplDataText, true);

            InitGUI(tmplDataText);

            Global.WriteFile(Global.BuildFilePath(projFldr, "pure-css-menu.htm"), GetTestFileText(), false);

            EnableComponentsOnMenuDataLoad();

            SetProjectProgramTitle();

            DisableAllUndo();
        }

        /// <summary>
        /// Returns the opening tag of the wrapper div, or an empty string when none is needed. A
        /// horizontal menu gets a centred table div only when menuCenter is set. A vertical menu
        /// always gets one, with a width only when stretch is on and the width is nonzero; for
        /// example, width 200 gives style "display: table; width: 200px".
        /// </summary>
        private string GetContainerDivStart()
        {
            string divStart = "<div style=\"display: table";

            if (IsHorizontalMenu())
            {
                if (menuCenter)
                    divStart += "; margin-left: auto; margin-right: auto\">";
                else
                    return string.Empty;
            }
            else
            {
                if (menuStretch && menuContWidth != DEF_MENU_WIDTH)
                    divStart += "; width: " + menuContWidth + "px";
                divStart += "\">";
            }

            return divStart;
        }

        /// <summary>
        /// Fills the TEST_PAGE template with the background, the doctype and the menu markup. The
        /// XHTML doctypes also switch the link tag to self-closing, and an unknown doctype name
        /// falls back to HTML 4.01 transitional.
        /// </summary>
        private string GetTestFileText()
        {
            bool closeLinkTag = false;
            string dtdText;

            if (dtd == Cmm.Properties.Resources.DTD_NAME_HTML_401_STRICT)
            {
                dtdText = Cmm.Properties.Resources.DTD_TEXT_HTML_401_STRICT;
            }
            else if (dtd == Cmm.Properties.Resources.DTD_NAME_XHTML_1_TRANS)
            {
                dtdText = Cmm.Properties.Resources.DTD_TEXT_XHTML_1_TRANS;
                closeLinkTag = true;
            }
            else if (dtd == Cmm.Properties.Resources.DTD_NAME_XHTML_1_STRICT)
            {
                dtdText = Cmm.Properties.Resources.DTD_TEXT_XHTML_1_STRICT;
                closeLinkTag = true;
            }
            else if (dtd == Cmm.Properties.Resources.DTD_NAME_XHTML_11)
            {
                dtdText = Cmm.Properties.Resources.DTD_TEXT_XHTML_11;
                closeLinkTag = true;
            }
            else
            {
                dtdText = Cmm.Properties.Resources.DTD_TEXT_HTML_401_TRANS;
            }

            string testFileText = Cmm.Properties.Resources.TEST_PAGE;

            testFileText = testFileText.Replace("@BACKGROUND", Global.ConvertColorToCssProperty(GetBrowserBackgroundColor()));

            testFileText = testFileText.Replace("@DTD", dtdText);
            testFileText = testFileText.Replace("@CLOSE_LINK", closeLinkTag ? "/>" : ">");

            string divStart = GetContainerDivStart();

            string content = GetHTMLfromTreeNodes(treeView.Nodes, 0);

            // The menu is wrapped only when GetContainerDivStart returned a tag.
            if(divStart != string.Empty)
                content = divStart + Environment.NewLine + content + Environment.NewLine + "</div>";

            testFileText = testFileText.Replace("@CONTENT", content);

            return testFileText;
        }

        private void SetProjectProgramTitle()
        {
            Text = Global.PROG_TITLE_FULL + " - [" + projFldr + "]";
        }

        /// <summary>
        /// Opening a project only shows UpgradeDialog.
        /// </summary>
        private void openProject_Click(object sender, EventArgs e)
        {
            UpgradeDialog upDlg = new UpgradeDialog();
            upDlg.ShowDialog();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Makes the project commands and panes usable once data is loaded; Save stays disabled
        /// until the first change.
        /// </summary>
        private void EnableComponentsOnMenuDataLoad()
        {
            tsiSave.Enabled = toolStripBtnSaveProject.Enabled = false;

            toolStripBtnGenerate.Enabled = tsiGenerate.Enabled = toolStripTree.Enabled = mainTab.Enabled = btnShowSepWin.Enabled = tsiCut.Enabled = tsiCopy.Enabled = tsiInsert.Enabled = tsiDelete.Enabled = true;
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            Global.WebsiteOpenPage();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutDialog dlg = new AboutDialog();
            dlg.browser = browser;
            dlg.ShowDialog();
        }

        private void fullLicenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LicenseAgreementDialog dlg = new LicenseAgreementDialog();
            dlg.ShowDialog();
        }

        private void contextSensitiveHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Global.SendF1();
        }

        /// <summary>
        /// Any edit in any of the five grids enables Save.
        /// </summary>
        private void grid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            ChangesMade = true;
        }

        private void buyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Global.WebsiteOpenPage("/order/redir.php");
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Edit menu, the context menu and the tree toolbar call the same handlers, so each
        /// command behaves the same from any of them. The menus share shortcut keys, including
        /// Ctrl+S for Paste As Sub Menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiEdit = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsiUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsiInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiAddSubMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiPasteAtSameLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiPasteAsSubMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiGenerate = new System.Windows.Forms.ToolStripMenuItem();
            this.previewBackgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.resetApplicationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSensitiveHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.fullLicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.buyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnNewProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnOpenProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnSaveProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnGenerate = new System.Windows.Forms.ToolStripButton();
            this.btnShowSepWin = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiAddSubMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiPasteAsSub = new System.Windows.Forms.ToolStripMenuItem();
            this.previewCont = new System.Windows.Forms.Panel();
            this.gbPreview = new System.Windows.Forms.Panel();
            this.browser = new RestrictedWebBrowser();
            this.mainSplit = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.toolStripTree = new System.Windows.Forms.ToolStrip();
            this.tsBtnInsert = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAddSub = new System.Windows.Forms.ToolStripButton();
            this.tsBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsBtnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.tsBtnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.mainTab = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gridContent = new ContentPropGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.elemsTab = new System.Windows.Forms.TabControl();
            this.tabPageAll = new System.Windows.Forms.TabPage();
            this.gridAll = new AppearancePropGridAll();
            this.tabPageNormal = new System.Windows.Forms.TabPage();
            this.gridNormal = new AppearancePropGridNormal();
            this.tabPageOver = new System.Windows.Forms.TabPage();
            this.gridOver = new AppearancePropGridOver();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gridOutput = new OutputPropGrid();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.previewCont.SuspendLayout();
            this.gbPreview.SuspendLayout();
            this.mainSplit.Panel1.SuspendLayout();
            this.mainSplit.Panel2.SuspendLayout();
            this.mainSplit.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStripTree.SuspendLayout();
            this.mainTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.elemsTab.SuspendLayout();
            this.tabPageAll.SuspendLayout();
            this.tabPageNormal.SuspendLayout();
            this.tabPageOver.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.tsiEdit,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(582, 26);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.tsiSave,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 22);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem2.Image")));
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(143, 22);
            this.toolStripMenuItem2.Text = "New Project";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.newProject_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem3.Image")));
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(143, 22);
            this.toolStripMenuItem3.Text = "Open Project";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.openProject_Click);
            // 
            // tsiSave
            // 
            this.tsiSave.Enabled = false;
            this.tsiSave.Image = Cmm.Properties.Resources.project_save;
            this.tsiSave.Name = "tsiSave";
            this.tsiSave.Size = new System.Drawing.Size(143, 22);
            this.tsiSave.Text = "Save Project";
            this.tsiSave.Click += new System.EventHandler(this.saveProject_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tsiEdit
            // 
            this.tsiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiUndo,
            this.toolStripSeparator7,
            this.tsiInsert,
            this.tsiAddSubMenu,
            this.tsiDelete,
            this.tsiMoveUp,
            this.tsiMoveDown,
            this.toolStripSeparator8,
            this.tsiCut,
            this.tsiCopy,
            this.tsiPasteAtSameLevel,
            this.tsiPasteAsSubMenu});
            this.tsiEdit.Name = "tsiEdit";
            this.tsiEdit.Size = new System.Drawing.Size(40, 19);
            this.tsiEdit.Tag = "";
            this.tsiEdit.Text = "Edit";
            this.tsiEdit.ToolTipText = "Edit menu elements";
            // 
            // tsiUndo
            // 
            this.tsiUndo.Enabled = false;
            this.tsiUndo.Name = "tsiUndo";
            this.tsiUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.tsiUndo.Size = new System.Drawing.Size(220, 22);
            this.tsiUndo.Tag = MI_TAG_UNDO;
            this.tsiUndo.Text = "Undo";
            this.tsiUndo.Click += new System.EventHandler(this.undo_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(217, 6);
            // 
            // tsiInsert
            // 
            this.tsiInsert.Enabled = false;
            this.tsiInsert.Name = "tsiInsert";
            this.tsiInsert.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.tsiInsert.Size = new System.Drawing.Size(220, 22);
            this.tsiInsert.Text = "Insert Menu Element";
            this.tsiInsert.Click += new System.EventHandler(this.treeInsert_Click);
            // 
            // tsiAddSubMenu
            // 
            this.tsiAddSubMenu.Enabled = false;
            this.tsiAddSubMenu.Name = "tsiAddSubMenu";
            this.tsiAddSubMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.tsiAddSubMenu.Size = new System.Drawing.Size(220, 22);
            this.tsiAddSubMenu.Text = "Add Sub Menu";
            this.tsiAddSubMenu.Click += new System.EventHandler(this.treeAddSub_Click);
            // 
            // tsiDelete
            // 
            this.tsiDelete.Enabled = false;
            this.tsiDelete.Name = "tsiDelete";
            this.tsiDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.tsiDelete.Size = new System.Drawing.Size(220, 22);
            this.tsiDelete.Tag = MI_TAG_DELETE;
            this.tsiDelete.Text = "Delete";
            this.tsiDelete.Click += new System.EventHandler(this.treeDelete_Click);
            // 
            // tsiMoveUp
            // 
            this.tsiMoveUp.Enabled = false;
            this.tsiMoveUp.Name = "tsiMoveUp";
            this.tsiMoveUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.tsiMoveUp.Size = new System.Drawing.Size(220, 22);
            this.tsiMoveUp.Tag = MI_TAG_UP;
            this.tsiMoveUp.Text = "Move Up";
            this.tsiMoveUp.Click += new System.EventHandler(this.treeMoveUp_Click);
            // 
            // tsiMoveDown
            // 
            this.tsiMoveDown.Enabled = false;
            this.tsiMoveDown.Name = "tsiMoveDown";
            this.tsiMoveDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.tsiMoveDown.Size = new System.Drawing.Size(220, 22);
            this.tsiMoveDown.Tag = MI_TAG_DOWN;
            this.tsiMoveDown.Text = "Move Down";
            this.tsiMoveDown.Click += new System.EventHandler(this.treeMoveDown_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(217, 6);
            // 
            // tsiCut
            // 
            this.tsiCut.Enabled = false;
            this.tsiCut.Name = "tsiCut";
            this.tsiCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tsiCut.Size = new System.Drawing.Size(220, 22);
            this.tsiCut.Tag = MI_TAG_CUT;
            this.tsiCut.Text = "Cut";
            this.tsiCut.Click += new System.EventHandler(this.treeCut_Click);
            // 
            // tsiCopy
            // 
            this.tsiCopy.Enabled = false;
            this.tsiCopy.Name = "tsiCopy";
            this.tsiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsiCopy.Size = new System.Drawing.Size(220, 22);
            this.tsiCopy.Tag = MI_TAG_COPY;
            this.tsiCopy.Text = "Copy";
            this.tsiCopy.Click += new System.EventHandler(this.treeCopy_Click);
            // 
            // tsiPasteAtSameLevel
            // 
            this.tsiPasteAtSameLevel.Enabled = false;
            this.tsiPasteAtSameLevel.Name = "tsiPasteAtSameLevel";
            this.tsiPasteAtSameLevel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tsiPasteAtSameLevel.Size = new System.Drawing.Size(220, 22);
            this.tsiPasteAtSameLevel.Tag = MI_TAG_PASTE;
            this.tsiPasteAtSameLevel.Text = "Paste At Same Level";
            this.tsiPasteAtSameLevel.Click += new System.EventHandler(this.treePaste_Click);
            // 
            // tsiPasteAsSubMenu
            // 
            this.tsiPasteAsSubMenu.Enabled = false;
            this.tsiPasteAsSubMenu.Name = "tsiPasteAsSubMenu";
            this.tsiPasteAsSubMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsiPasteAsSubMenu.Size = new System.Drawing.Size(220, 22);
            this.tsiPasteAsSubMenu.Tag = MI_TAG_PASTE_AS_SUB_MENU;
            this.tsiPasteAsSubMenu.Text = "Paste As Sub Menu";
            this.tsiPasteAsSubMenu.Click += new System.EventHandler(this.treePasteAsSub_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiGenerate,
            this.previewBackgroundToolStripMenuItem,
            this.toolStripSeparator1,
            this.resetApplicationSettingsToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // tsiGenerate
            // 
            this.tsiGenerate.Enabled = false;
            this.tsiGenerate.Image = Cmm.Properties.Resources.generate;
            this.tsiGenerate.Name = "tsiGenerate";
            this.tsiGenerate.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.tsiGenerate.Size = new System.Drawing.Size(257, 22);
            this.tsiGenerate.Text = "Generate Menu";
            this.tsiGenerate.Click += new System.EventHandler(this.generate_Click);
            // 
            // previewBackgroundToolStripMenuItem
            // 
            this.previewBackgroundToolStripMenuItem.Name = "previewBackgroundToolStripMenuItem";
            this.previewBackgroundToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.previewBackgroundToolStripMenuItem.Text = "Menu Preview Background Color...";
            this.previewBackgroundToolStripMenuItem.Click += new System.EventHandler(this.previewBackgroundToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(254, 6);
            // 
            // resetApplicationSettingsToolStripMenuItem
            // 
            this.resetApplicationSettingsToolStripMenuItem.Name = "resetApplicationSettingsToolStripMenuItem";
            this.resetApplicationSettingsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.resetApplicationSettingsToolStripMenuItem.Text = "Reset Application Settings...";
            this.resetApplicationSettingsToolStripMenuItem.Click += new System.EventHandler(this.resetApplicationSettingsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextSensitiveHelpToolStripMenuItem,
            this.toolStripMenuItem4,
            this.aboutToolStripMenuItem,
            this.toolStripSeparator2,
            this.fullLicenseToolStripMenuItem,
            this.toolStripSeparator3,
            this.buyToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 22);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // contextSensitiveHelpToolStripMenuItem
            // 
            this.contextSensitiveHelpToolStripMenuItem.Name = "contextSensitiveHelpToolStripMenuItem";
            this.contextSensitiveHelpToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.contextSensitiveHelpToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.contextSensitiveHelpToolStripMenuItem.Text = "PURE CSS Menu Maker Help";
            this.contextSensitiveHelpToolStripMenuItem.Click += new System.EventHandler(this.contextSensitiveHelpToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(302, 22);
            this.toolStripMenuItem4.Text = "Visit Website";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(299, 6);
            // 
            // fullLicenseToolStripMenuItem
            // 
            this.fullLicenseToolStripMenuItem.Name = "fullLicenseToolStripMenuItem";
            this.fullLicenseToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.fullLicenseToolStripMenuItem.Text = "License Agreement...";
            this.fullLicenseToolStripMenuItem.Click += new System.EventHandler(this.fullLicenseToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(299, 6);
            // 
            // buyToolStripMenuItem
            // 
            this.buyToolStripMenuItem.Name = "buyToolStripMenuItem";
            this.buyToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.buyToolStripMenuItem.Text = "Buy PURE CSS Menu Maker - Professional...";
            this.buyToolStripMenuItem.Click += new System.EventHandler(this.buyToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnNewProject,
            this.toolStripBtnOpenProject,
            this.toolStripBtnSaveProject,
            this.toolStripButtonUndo,
            this.toolStripBtnGenerate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 26);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(582, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripBtnNewProject
            // 
            this.toolStripBtnNewProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnNewProject.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnNewProject.Image")));
            this.toolStripBtnNewProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnNewProject.Name = "toolStripBtnNewProject";
            this.toolStripBtnNewProject.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnNewProject.Text = "toolStripButton1";
            this.toolStripBtnNewProject.ToolTipText = "New Project";
            this.toolStripBtnNewProject.Click += new System.EventHandler(this.newProject_Click);
            // 
            // toolStripBtnOpenProject
            // 
            this.toolStripBtnOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnOpenProject.Image = Cmm.Properties.Resources.project_open;
            this.toolStripBtnOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnOpenProject.Name = "toolStripBtnOpenProject";
            this.toolStripBtnOpenProject.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnOpenProject.Text = "toolStripButton1";
            this.toolStripBtnOpenProject.ToolTipText = "Open Project";
            this.toolStripBtnOpenProject.Click += new System.EventHandler(this.openProject_Click);
            // 
            // toolStripBtnSaveProject
            // 
            this.toolStripBtnSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnSaveProject.Enabled = false;
            this.toolStripBtnSaveProject.Image = Cmm.Properties.Resources.project_save;
            this.toolStripBtnSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnSaveProject.Name = "toolStripBtnSaveProject";
            this.toolStripBtnSaveProject.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnSaveProject.ToolTipText = "Save Project";
            this.toolStripBtnSaveProject.Click += new System.EventHandler(this.saveProject_Click);
            // 
            // toolStripButtonUndo
            // 
            this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUndo.Enabled = false;
            this.toolStripButtonUndo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUndo.Image")));
            this.toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            this.toolStripButtonUndo.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUndo.Text = "toolStripButton1";
            this.toolStripButtonUndo.ToolTipText = "Undo";
            this.toolStripButtonUndo.Click += new System.EventHandler(this.undo_Click);
            // 
            // toolStripBtnGenerate
            // 
            this.toolStripBtnGenerate.Enabled = false;
            this.toolStripBtnGenerate.Image = Cmm.Properties.Resources.generate;
            this.toolStripBtnGenerate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnGenerate.Name = "toolStripBtnGenerate";
            this.toolStripBtnGenerate.Size = new System.Drawing.Size(108, 22);
            this.toolStripBtnGenerate.Text = "Generate Menu";
            this.toolStripBtnGenerate.ToolTipText = "Generate Menu";
            this.toolStripBtnGenerate.Click += new System.EventHandler(this.generate_Click);
            // 
            // btnShowSepWin
            // 
            this.btnShowSepWin.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnShowSepWin.Enabled = false;
            this.btnShowSepWin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShowSepWin.Location = new System.Drawing.Point(0, 0);
            this.btnShowSepWin.Name = "btnShowSepWin";
            this.btnShowSepWin.Size = new System.Drawing.Size(178, 23);
            this.btnShowSepWin.TabIndex = 5;
            this.btnShowSepWin.Text = "Show in separate window";
            this.btnShowSepWin.Click += new System.EventHandler(this.btnShowSepWin_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AllowDrop = true;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiUndo,
            this.toolStripSeparator9,
            this.cmiInsert,
            this.cmiAddSubMenu,
            this.cmiDelete,
            this.cmiMoveUp,
            this.cmiMoveDown,
            this.toolStripSeparator10,
            this.cmiCut,
            this.cmiCopy,
            this.cmiPaste,
            this.cmiPasteAsSub});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(221, 236);
            // 
            // cmiUndo
            // 
            this.cmiUndo.Enabled = false;
            this.cmiUndo.Name = "cmiUndo";
            this.cmiUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.cmiUndo.Size = new System.Drawing.Size(220, 22);
            this.cmiUndo.Tag = MI_TAG_UNDO;
            this.cmiUndo.Text = "Undo";
            this.cmiUndo.Click += new System.EventHandler(this.undo_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(217, 6);
            // 
            // cmiInsert
            // 
            this.cmiInsert.Name = "cmiInsert";
            this.cmiInsert.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.cmiInsert.Size = new System.Drawing.Size(220, 22);
            this.cmiInsert.Text = "Insert Menu Element";
            this.cmiInsert.Click += new System.EventHandler(this.treeInsert_Click);
            // 
            // cmiAddSubMenu
            // 
            this.cmiAddSubMenu.Name = "cmiAddSubMenu";
            this.cmiAddSubMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.cmiAddSubMenu.Size = new System.Drawing.Size(220, 22);
            this.cmiAddSubMenu.Text = "Add Sub Menu";
            this.cmiAddSubMenu.Click += new System.EventHandler(this.treeAddSub_Click);
            // 
            // cmiDelete
            // 
            this.cmiDelete.Name = "cmiDelete";
            this.cmiDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.cmiDelete.Size = new System.Drawing.Size(220, 22);
            this.cmiDelete.Tag = MI_TAG_DELETE;
            this.cmiDelete.Text = "Delete";
            this.cmiDelete.Click += new System.EventHandler(this.treeDelete_Click);
            // 
            // cmiMoveUp
            // 
            this.cmiMoveUp.Name = "cmiMoveUp";
            this.cmiMoveUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.cmiMoveUp.Size = new System.Drawing.Size(220, 22);
            this.cmiMoveUp.Tag = MI_TAG_UP;
            this.cmiMoveUp.Text = "Move Up";
            this.cmiMoveUp.Click += new System.EventHandler(this.treeMoveUp_Click);
            // 
            // cmiMoveDown
            // 
            this.cmiMoveDown.Name = "cmiMoveDown";
            this.cmiMoveDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.cmiMoveDown.Size = new System.Drawing.Size(220, 22);
            this.cmiMoveDown.Tag = MI_TAG_DOWN;
            this.cmiMoveDown.Text = "Move Down";
            this.cmiMoveDown.Click += new System.EventHandler(this.treeMoveDown_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(217, 6);
            // 
            // cmiCut
            // 
            this.cmiCut.Name = "cmiCut";
            this.cmiCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cmiCut.Size = new System.Drawing.Size(220, 22);
            this.cmiCut.Tag = MI_TAG_CUT;
            this.cmiCut.Text = "Cut";
            this.cmiCut.Click += new System.EventHandler(this.treeCut_Click);
            // 
            // cmiCopy
            // 
            this.cmiCopy.Name = "cmiCopy";
            this.cmiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.cmiCopy.Size = new System.Drawing.Size(220, 22);
            this.cmiCopy.Tag = MI_TAG_COPY;
            this.cmiCopy.Text = "Copy";
            this.cmiCopy.Click += new System.EventHandler(this.treeCopy_Click);
            // 
            // cmiPaste
            // 
            this.cmiPaste.Enabled = false;
            this.cmiPaste.Name = "cmiPaste";
            this.cmiPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.cmiPaste.Size = new System.Drawing.Size(220, 22);
            this.cmiPaste.Tag = MI_TAG_PASTE;
            this.cmiPaste.Text = "Paste At Same Level";
            this.cmiPaste.Click += new System.EventHandler(this.treePaste_Click);
            // 
            // cmiPasteAsSub
            // 
            this.cmiPasteAsSub.Enabled = false;
            this.cmiPasteAsSub.Name = "cmiPasteAsSub";
            this.cmiPasteAsSub.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.cmiPasteAsSub.Size = new System.Drawing.Size(220, 22);
            this.cmiPasteAsSub.Tag = MI_TAG_PASTE_AS_SUB_MENU;
            this.cmiPasteAsSub.Text = "Paste As Sub Menu";
            this.cmiPasteAsSub.Click += new System.EventHandler(this.treePasteAsSub_Click);
            // 
            // previewCont
            // 
            this.previewCont.Controls.Add(this.gbPreview);
            this.previewCont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewCont.Location = new System.Drawing.Point(0, 0);
            this.previewCont.Name = "previewCont";
            this.previewCont.Size = new System.Drawing.Size(178, 404);
            this.previewCont.TabIndex = 0;
            // 
            // gbPreview
            // 
            this.gbPreview.Controls.Add(this.browser);
            this.gbPreview.Controls.Add(this.btnShowSepWin);
            this.gbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPreview.Location = new System.Drawing.Point(0, 0);
            this.gbPreview.Name = "gbPreview";
            this.gbPreview.Size = new System.Drawing.Size(178, 404);
            this.gbPreview.TabIndex = 10;
            // 
            // browser
            // 
            this.browser.AllowWebBrowserDrop = false;
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.IsWebBrowserContextMenuEnabled = false;
            this.browser.Location = new System.Drawing.Point(0, 23);
            this.browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.browser.Name = "browser";
            this.browser.Size = new System.Drawing.Size(178, 381);
            this.browser.TabIndex = 0;
            this.browser.WebBrowserShortcutsEnabled = false;
            // 
            // mainSplit
            // 
            this.mainSplit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplit.Location = new System.Drawing.Point(0, 51);
            this.mainSplit.Name = "mainSplit";
            // 
            // mainSplit.Panel1
            // 
            this.mainSplit.Panel1.Controls.Add(this.splitContainer1);
            // 
            // mainSplit.Panel2
            // 
            this.mainSplit.Panel2.Controls.Add(this.previewCont);
            this.mainSplit.Size = new System.Drawing.Size(582, 408);
            this.mainSplit.SplitterDistance = 394;
            this.mainSplit.SplitterWidth = 6;
            this.mainSplit.TabIndex = 4;
            this.mainSplit.Text = "splitContainer2";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView);
            this.splitContainer1.Panel1.Controls.Add(this.toolStripTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mainTab);
            this.splitContainer1.Size = new System.Drawing.Size(394, 408);
            this.splitContainer1.SplitterDistance = 157;
            this.splitContainer1.SplitterWidth = 6;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.Text = "splitContainer1";
            // 
            // treeView
            // 
            this.treeView.ContextMenuStrip = this.contextMenuStrip1;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(0, 25);
            this.treeView.Name = "treeView";
            this.treeView.ShowNodeToolTips = true;
            this.treeView.Size = new System.Drawing.Size(153, 379);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // toolStripTree
            // 
            this.toolStripTree.Enabled = false;
            this.toolStripTree.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnInsert,
            this.tsBtnAddSub,
            this.tsBtnDelete,
            this.tsBtnMoveUp,
            this.tsBtnMoveDown});
            this.toolStripTree.Location = new System.Drawing.Point(0, 0);
            this.toolStripTree.Name = "toolStripTree";
            this.toolStripTree.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.toolStripTree.Size = new System.Drawing.Size(153, 25);
            this.toolStripTree.TabIndex = 2;
            this.toolStripTree.Text = "Insert";
            // 
            // tsBtnInsert
            // 
            this.tsBtnInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnInsert.Image = Cmm.Properties.Resources.insert;
            this.tsBtnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnInsert.Name = "tsBtnInsert";
            this.tsBtnInsert.Size = new System.Drawing.Size(23, 22);
            this.tsBtnInsert.ToolTipText = "Insert Menu Element";
            this.tsBtnInsert.Click += new System.EventHandler(this.treeInsert_Click);
            // 
            // tsBtnAddSub
            // 
            this.tsBtnAddSub.Image = Cmm.Properties.Resources.add_sub;
            this.tsBtnAddSub.Name = "tsBtnAddSub";
            this.tsBtnAddSub.Size = new System.Drawing.Size(23, 22);
            this.tsBtnAddSub.ToolTipText = "Add Sub Menu";
            this.tsBtnAddSub.Click += new System.EventHandler(this.treeAddSub_Click);
            // 
            // tsBtnDelete
            // 
            this.tsBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnDelete.Image = Cmm.Properties.Resources.delete;
            this.tsBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnDelete.Name = "tsBtnDelete";
            this.tsBtnDelete.Size = new System.Drawing.Size(23, 22);
            this.tsBtnDelete.Text = "tsiDelete";
            this.tsBtnDelete.ToolTipText = "Delete Menu Element";
            this.tsBtnDelete.Click += new System.EventHandler(this.treeDelete_Click);
            // 
            // tsBtnMoveUp
            // 
            this.tsBtnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnMoveUp.Image = Cmm.Properties.Resources.move_up;
            this.tsBtnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnMoveUp.Name = "tsBtnMoveUp";
            this.tsBtnMoveUp.Size = new System.Drawing.Size(23, 22);
            this.tsBtnMoveUp.Text = "toolStripButton3";
            this.tsBtnMoveUp.ToolTipText = "Move Menu Element Up";
            this.tsBtnMoveUp.Click += new System.EventHandler(this.treeMoveUp_Click);
            // 
            // tsBtnMoveDown
            // 
            this.tsBtnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnMoveDown.Image = Cmm.Properties.Resources.move_down;
            this.tsBtnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnMoveDown.Name = "tsBtnMoveDown";
            this.tsBtnMoveDown.Size = new System.Drawing.Size(23, 22);
            this.tsBtnMoveDown.Text = "toolStripButton2";
            this.tsBtnMoveDown.ToolTipText = "Move Down Element Menu";
            this.tsBtnMoveDown.Click += new System.EventHandler(this.treeMoveDown_Click);
            // 
            // mainTab
            // 
            this.mainTab.Controls.Add(this.tabPage1);
            this.mainTab.Controls.Add(this.tabPage2);
            this.mainTab.Controls.Add(this.tabPage3);
            this.mainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTab.Enabled = false;
            this.mainTab.Location = new System.Drawing.Point(0, 0);
            this.mainTab.Name = "mainTab";
            this.mainTab.SelectedIndex = 0;
            this.mainTab.Size = new System.Drawing.Size(227, 404);
            this.mainTab.TabIndex = 3;
            this.mainTab.SelectedIndexChanged += new System.EventHandler(this.mainTab_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridContent);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(219, 378);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Content";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gridContent
            // 
            this.gridContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridContent.Location = new System.Drawing.Point(3, 3);
            this.gridContent.Name = "gridContent";
            this.gridContent.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.gridContent.Size = new System.Drawing.Size(213, 372);
            this.gridContent.TabIndex = 0;
            this.gridContent.ToolbarVisible = false;
            this.gridContent.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.grid_PropertyValueChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.elemsTab);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(219, 378);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Style";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // elemsTab
            // 
            this.elemsTab.Controls.Add(this.tabPageAll);
            this.elemsTab.Controls.Add(this.tabPageNormal);
            this.elemsTab.Controls.Add(this.tabPageOver);
            this.elemsTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elemsTab.Location = new System.Drawing.Point(3, 3);
            this.elemsTab.Name = "elemsTab";
            this.elemsTab.SelectedIndex = 0;
            this.elemsTab.Size = new System.Drawing.Size(213, 372);
            this.elemsTab.TabIndex = 2;
            // 
            // tabPageAll
            // 
            this.tabPageAll.Controls.Add(this.gridAll);
            this.tabPageAll.Location = new System.Drawing.Point(4, 22);
            this.tabPageAll.Name = "tabPageAll";
            this.tabPageAll.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAll.Size = new System.Drawing.Size(205, 346);
            this.tabPageAll.TabIndex = 2;
            this.tabPageAll.Text = "All States";
            this.tabPageAll.UseVisualStyleBackColor = true;
            // 
            // gridAll
            // 
            this.gridAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAll.Location = new System.Drawing.Point(3, 3);
            this.gridAll.Name = "gridAll";
            this.gridAll.Size = new System.Drawing.Size(199, 340);
            this.gridAll.TabIndex = 0;
            this.gridAll.ToolbarVisible = false;
            this.gridAll.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.grid_PropertyValueChanged);
            // 
            // tabPageNormal
            // 
            this.tabPageNormal.Controls.Add(this.gridNormal);
            this.tabPageNormal.Location = new System.Drawing.Point(4, 22);
            this.tabPageNormal.Name = "tabPageNormal";
            this.tabPageNormal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNormal.Size = new System.Drawing.Size(205, 346);
            this.tabPageNormal.TabIndex = 0;
            this.tabPageNormal.Text = "Normal State";
            this.tabPageNormal.UseVisualStyleBackColor = true;
            // 
            // gridNormal
            // 
            this.gridNormal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridNormal.Location = new System.Drawing.Point(3, 3);
            this.gridNormal.Name = "gridNormal";
            this.gridNormal.Size = new System.Drawing.Size(199, 340);
            this.gridNormal.TabIndex = 0;
            this.gridNormal.ToolbarVisible = false;
            this.gridNormal.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.grid_PropertyValueChanged);
            // 
            // tabPageOver
            // 
            this.tabPageOver.Controls.Add(this.gridOver);
            this.tabPageOver.Location = new System.Drawing.Point(4, 22);
            this.tabPageOver.Name = "tabPageOver";
            this.tabPageOver.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOver.Size = new System.Drawing.Size(205, 346);
            this.tabPageOver.TabIndex = 1;
            this.tabPageOver.Text = "Rollover State";
            this.tabPageOver.UseVisualStyleBackColor = true;
            // 
            // gridOver
            // 
            this.gridOver.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOver.Location = new System.Drawing.Point(3, 3);
            this.gridOver.Name = "gridOver";
            this.gridOver.Size = new System.Drawing.Size(199, 340);
            this.gridOver.TabIndex = 0;
            this.gridOver.ToolbarVisible = false;
            this.gridOver.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.grid_PropertyValueChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gridOutput);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(219, 378);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Output";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // gridOutput
            // 
            this.gridOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOutput.Location = new System.Drawing.Point(0, 0);
            this.gridOutput.Name = "gridOutput";
            this.gridOutput.Size = new System.Drawing.Size(219, 378);
            this.gridOutput.TabIndex = 0;
            this.gridOutput.ToolbarVisible = false;
            this.gridOutput.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.grid_PropertyValueChanged);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 459);
            this.Controls.Add(this.mainSplit);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.HelpButton = true;
            this.Name = "FormMain";
            this.Text = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.previewCont.ResumeLayout(false);
            this.gbPreview.ResumeLayout(false);
            this.mainSplit.Panel1.ResumeLayout(false);
            this.mainSplit.Panel2.ResumeLayout(false);
            this.mainSplit.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStripTree.ResumeLayout(false);
            this.toolStripTree.PerformLayout();
            this.mainTab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.elemsTab.ResumeLayout(false);
            this.tabPageAll.ResumeLayout(false);
            this.tabPageNormal.ResumeLayout(false);
            this.tabPageOver.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// Container for components created with it, such as the context menu; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem tsiSave;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contextSensitiveHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullLicenseToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripBtnOpenProject;
        private System.Windows.Forms.ToolStripButton toolStripBtnSaveProject;
        private System.Windows.Forms.ToolStripButton toolStripBtnGenerate;
        private System.Windows.Forms.Button btnShowSepWin;
        private System.Windows.Forms.ToolStripButton tsBtnAddSub;
        internal System.Windows.Forms.ToolStripMenuItem previewBackgroundToolStripMenuItem;
        /// <summary>
        /// Public so that code outside the form can read the menu tree directly.
        /// </summary>
        public System.Windows.Forms.TreeView treeView;
        private ContextMenuStrip contextMenuStrip1;
        private Panel previewCont;
        private SplitContainer mainSplit;
        private SplitContainer splitContainer1;
        private ToolStrip toolStripTree;
        private TabControl elemsTab;
        private TabPage tabPageNormal;
        private TabPage tabPageOver;
        /// <summary>
        /// Internal so other classes can reach the preview browser; aboutToolStripMenuItem_Click
        /// hands it to AboutDialog.
        /// </summary>
        internal RestrictedWebBrowser browser;
        private ToolStripButton tsBtnInsert;
        private ToolStripButton tsBtnDelete;
        private ToolStripButton tsBtnMoveUp;
        private ToolStripButton tsBtnMoveDown;
        private ToolStripMenuItem cmiPasteAsSub;
        private ToolStripMenuItem cmiPaste;
        private ToolStripMenuItem cmiCopy;
        private ToolStripMenuItem cmiCut;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem cmiMoveDown;
        private ToolStripMenuItem cmiMoveUp;
        private ToolStripMenuItem cmiDelete;
        private ToolStripMenuItem cmiAddSubMenu;
        private ToolStripMenuItem cmiInsert;
        private ToolStripSeparator toolStripSeparator9;
        internal System.Windows.Forms.ToolStripMenuItem cmiUndo;
        private AppearancePropGridNormal gridNormal;
        private AppearancePropGridOver gridOver;
        private TabPage tabPageAll;
        private AppearancePropGridAll gridAll;
        internal ToolStripButton toolStripButtonUndo;
        private TabControl mainTab;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Panel gbPreview;
        private ToolStripDropDownButton tsiEdit;
        internal System.Windows.Forms.ToolStripMenuItem tsiUndo;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem tsiInsert;
        private ToolStripMenuItem tsiAddSubMenu;
        private ToolStripMenuItem tsiDelete;
        private ToolStripMenuItem tsiMoveUp;
        private ToolStripMenuItem tsiMoveDown;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem tsiCut;
        private ToolStripMenuItem tsiCopy;
        private ToolStripMenuItem tsiPasteAtSameLevel;
        private ToolStripMenuItem tsiPasteAsSubMenu;
        private ContentPropGrid gridContent;
        private OutputPropGrid gridOutput;
        private System.Windows.Forms.ToolStripButton toolStripBtnNewProject;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tsiGenerate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem resetApplicationSettingsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem buyToolStripMenuItem;
        #endregion
    }
}
