/*
 * Builds the server-side control tree for the BAM page. The left region holds a caption, a hidden
 * error row, a search control and a paged grid of maps with two export links. The right region
 * lists applications in a DataList. FrameworkInitialize points the page at a string resource,
 * which the constructor reads once per type, and then calls __BuildControlTree. That method
 * registers two content templates, and each template calls the __BuildControl methods in rendering
 * order. Each builder creates one control, stores it in its page member and appends its children
 * in the order they render. View state is off, so grid and list contents are not restored on
 * postback and must be bound again on each request.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Query.Dynamic;
    using System.Web.DynamicData;
    using System.Web.Routing;
    
    
    /// <summary>
    /// The members that the builders assign (lblCaption, gridMaps, search and the rest) and the two
    /// event handlers they wire up are inherited from Maps. Implementing IHttpHandler lets the
    /// runtime hand each request to ProcessRequest.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class bam_aspx : global::Maps, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by every instance of the page. It turns true after the first
        /// constructor has stored the string resource and the wrapped dependency list, so later
        /// constructions skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's literal markup resource. FrameworkInitialize passes it to
        /// SetStringResourcePointer, and each CreateResourceBasedLiteralControl call then reads one
        /// markup block from it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the eight dependency paths. FrameworkInitialize attaches it to each page
        /// instance through AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page's virtual path, fills the shared static state on first use and raises the
        /// request's script timeout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bam_aspx() {
            string[] dependencies;
            // Set before ReadStringResource and GetWrappedFileDependencies, because both resolve
            // relative to this page's virtual path.
            this.AppRelativeVirtualPath = "~/BAM.aspx";
            // Only the first constructed instance enters this block; later ones reuse the static
            // values.
            if ((ASP.bam_aspx.@__initialized == false)) {
                ASP.bam_aspx.@__stringResource = this.ReadStringResource();
                // The list has eight app-relative paths: the page and its code file, the master
                // page and its code file, and the two user controls with their code files.
                dependencies = new string[8];
                dependencies[0] = "~/BAM.aspx";
                dependencies[1] = "~/Controls/AgentIndicator.ascx";
                dependencies[2] = "~/Controls/AgentIndicator.ascx.cs";
                dependencies[3] = "~/template.master";
                dependencies[4] = "~/template.master.cs";
                dependencies[5] = "~/BAM.aspx.cs";
                dependencies[6] = "~/Controls/SearchControl.ascx";
                dependencies[7] = "~/Controls/SearchControl.ascx.cs";
                ASP.bam_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.bam_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 seconds is about 347 days. This
            // effectively keeps the script timeout from ending the current request.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Builds the page caption label. Like the other builders, it sets SkinID before
        /// ApplyStyleSheetSkin, so the named "PageCaption" skin from the stylesheet theme is
        /// applied rather than the default skin.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblCaption() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // The member is assigned before configuration so code using lblCaption reaches this
            // same instance.
            this.lblCaption = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.SkinID = "PageCaption";
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblCaption";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the error icon shown next to lblError.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Image @__BuildControlerrorImg() {
            System.Web.UI.WebControls.Image @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Image();
            this.errorImg = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "errorImg";
            @__ctrl.ImageUrl = "~/Images/error.png";
            // Hidden by default; it appears only if code sets Visible to true later in the
            // request.
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the error message label, which also starts hidden.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblError() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblError = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblError";
            @__ctrl.Visible = false;
            // Stretches the label to the full width of its table cell.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the icon shown inside btnExportToExcel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Image @__BuildControlexcel() {
            System.Web.UI.WebControls.Image @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Image();
            this.excel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "excel";
            @__ctrl.ImageUrl = "~/Images/Excel-16.gif";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the first export link and nests its icon as the link's content.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControlbtnExportToExcel() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.btnExportToExcel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnExportToExcel";
            // The inline style goes straight into the rendered tag, on top of whatever the skin
            // applies.
            @__ctrl.Attributes["style"] = "color:teal;text-decoration:none;";
            System.Web.UI.WebControls.Image @__ctrl1;
            @__ctrl1 = this.@__BuildControlexcel();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Adding the image as a parsed child makes the link render the icon as its clickable
            // content.
            @__parser.AddParsedSubObject(@__ctrl1);
            // Both export links raise this same btnExportToExcel_Click handler, so the two links
            // behave the same.
            @__ctrl.Click += new System.EventHandler(this.btnExportToExcel_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the search user control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private controls_searchcontrol_ascx @__BuildControlsearch() {
            controls_searchcontrol_ascx @__ctrl;
            @__ctrl = new controls_searchcontrol_ascx();
            this.search = @__ctrl;
            // Runs the user control's own initialization against this page before its ID is set
            // and it joins the tree, so its child controls exist when the panel adds it.
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "search";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the panel above the grid. Its children render in this order: a resource markup
        /// block, the first export link, a literal closing the row, the search control and a
        /// literal closing the table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControltablePanel() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.tablePanel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tablePanel";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The markup block is read from the shared string resource by position and length; the
            // trailing true flag is the method's ASCII-only flag.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(30800, 333, true));
            System.Web.UI.WebControls.LinkButton @__ctrl1;
            @__ctrl1 = this.@__BuildControlbtnExportToExcel();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t            </td>\r\n                    </tr>\r\n                    <tr align=\"left\">" +
                        "\r\n                        <td align=\"left\" valign=\"bottom\"colspan=\"2\" >\r\n\t\t                    "));
            controls_searchcontrol_ascx @__ctrl2;
            @__ctrl2 = this.@__BuildControlsearch();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" \r\n                        </td>\r\n                    </tr>\r\n                </table>\r\n\t\t"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Item style for the MapName column: no italics, and text may wrap.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Italic = false;
            @__ctrl.Wrap = true;
        }
        
        /// <summary>
        /// Builds the "Map" column. At data binding, BoundField reads the MapName field from each
        /// row, and a data source without that field makes binding throw.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control3() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "MapName";
            @__ctrl.HeaderText = "Map";
            this.@__BuildControl__control4(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Item style for the SourceSchema column: no italics, and text may wrap.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Italic = false;
            @__ctrl.Wrap = true;
        }
        
        /// <summary>
        /// Builds the "Source schema" column, bound to SourceSchema.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control5() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "SourceSchema";
            @__ctrl.HeaderText = "Source schema";
            this.@__BuildControl__control6(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Item style for the source root column: wrapping is turned off, so long values widen the
        /// column instead of breaking onto new lines.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Italic = false;
            @__ctrl.Wrap = false;
        }
        
        /// <summary>
        /// Builds the first "Root element" column, bound to SourceSchemaRoot. It shares a header
        /// text with the target root column, and only their position tells them apart.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control7() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "SourceSchemaRoot";
            @__ctrl.HeaderText = "Root element";
            this.@__BuildControl__control8(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Item style for the TargetSchema column: no italics, and text may wrap.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Italic = false;
            @__ctrl.Wrap = true;
        }
        
        /// <summary>
        /// Builds the "Target schema" column, bound to TargetSchema.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control9() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "TargetSchema";
            @__ctrl.HeaderText = "Target schema";
            this.@__BuildControl__control10(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Item style for the target root column: no wrapping.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control12(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Italic = false;
            @__ctrl.Wrap = false;
        }
        
        /// <summary>
        /// Builds the second "Root element" column, bound to TargetSchemaRoot.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control11() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "TargetSchemaRoot";
            @__ctrl.HeaderText = "Root element";
            this.@__BuildControl__control12(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the "Assembly" column. Unlike the others, it keeps the grid's default item style.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control13() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "Assembly";
            @__ctrl.HeaderText = "Assembly";
            return @__ctrl;
        }
        
        /// <summary>
        /// Item style for the Application column: no wrapping.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Italic = false;
            @__ctrl.Wrap = false;
        }
        
        /// <summary>
        /// Builds the "Application" column, bound to Application.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control14() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "Application";
            @__ctrl.HeaderText = "Application";
            this.@__BuildControl__control15(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the grid's column collection. The order of the Add calls fixes the column order
        /// left to right: Map, Source schema, Root element, Target schema, Root element, Assembly,
        /// Application.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.BoundField @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.BoundField @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.BoundField @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.BoundField @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.WebControls.BoundField @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl5);
            System.Web.UI.WebControls.BoundField @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl6);
            System.Web.UI.WebControls.BoundField @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control14();
            @__ctrl.Add(@__ctrl7);
        }
        
        /// <summary>
        /// Builds the maps grid. It uses only the seven explicit columns and shows 25 rows per
        /// page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView @__BuildControlgridMaps() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.gridMaps = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "gridMaps";
            // With auto-generation off, fields in the data source beyond these seven bound names
            // are not shown.
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.CellPadding = 4;
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.Both;
            @__ctrl.AllowPaging = true;
            // For example, 60 bound rows give three pages of 25, 25 and 10 rows.
            @__ctrl.PageSize = 25;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control2(@__ctrl.Columns);
            // A click on a pager link raises PageIndexChanging, and the requested page arrives in
            // the event args as NewPageIndex. The grid moves to that page only through the
            // handler.
            @__ctrl.PageIndexChanging += new System.Web.UI.WebControls.GridViewPageEventHandler(this.gridMaps_PageIndexChanging);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the panel that wraps the grid between a resource markup block and closing table
        /// markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlmapPanel() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.mapPanel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "mapPanel";
            // Starts visible, while emptyPanel starts hidden; code can swap them when there is
            // nothing to list.
            @__ctrl.Visible = true;
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(31133, 256, true));
            System.Web.UI.WebControls.GridView @__ctrl1;
            @__ctrl1 = this.@__BuildControlgridMaps();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            </td>\r\n                        </tr>\r\n                " +
                        "    </table>\r\n                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the alternative panel. Its whole content is a single block from the string
        /// resource.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlemptyPanel() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.emptyPanel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "emptyPanel";
            @__ctrl.Visible = false;
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(31389, 785, true));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the icon shown inside btnExportToExcel2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Image @__BuildControlexcel2() {
            System.Web.UI.WebControls.Image @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Image();
            this.excel2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "excel2";
            @__ctrl.ImageUrl = "~/Images/Excel-16.gif";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the second export link, which sits below the map and empty panels.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControlbtnExportToExcel2() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.btnExportToExcel2 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnExportToExcel2";
            @__ctrl.Attributes["style"] = "color:teal;text-decoration:none;";
            System.Web.UI.WebControls.Image @__ctrl1;
            @__ctrl1 = this.@__BuildControlexcel2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // Same handler as the first export link.
            @__ctrl.Click += new System.EventHandler(this.btnExportToExcel_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the left content region in rendering order: outer table, caption, error icon and
        /// label, tablePanel, mapPanel, emptyPanel, second export link, then the closing markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <table border=\"0\" bordercolor=\"#E9E9E9\" width=\"100%\" cellpadding=\"0\" c" +
                        "ellspacing=\"0\" align=\"center\">\r\n        <tr>\r\n            <td align=\"center\"" +
                        ">\r\n\t\t"));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControllblCaption();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Resource markup placed between the caption and the error icon.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(32174, 299, true));
            System.Web.UI.WebControls.Image @__ctrl2;
            @__ctrl2 = this.@__BuildControlerrorImg();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t            </td>\r\n\t\t            <td width=\"95%\">\r\n\t\t       " +
                        "         "));
            System.Web.UI.WebControls.Label @__ctrl3;
            @__ctrl3 = this.@__BuildControllblError();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t            </td>\r\n\t\t        </tr>\r\n                </table>\r\n\t  " +
                        "      </td>\r\n        </tr> \r\n\r\n        <tr>\r\n            <td>\r\n\t\t        "));
            System.Web.UI.WebControls.Panel @__ctrl4;
            @__ctrl4 = this.@__BuildControltablePanel();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" \r\n            </td>\r\n        </tr>\r\n   \r\n    \t<tr>\r\n            <td>" +
                        "\r\n\t\t<table border=\"1\" bordercolor=\"#C0C0C0\" width=\"100%\" cellpadding=\"0\" cellsp" +
                        "acing=\"0\" align=\"center\">\r\n        <tr>\r\n\t\t    <td style=\"word-break:break-all;" +
                        "\">\r\n                "));
            System.Web.UI.WebControls.Panel @__ctrl5;
            @__ctrl5 = this.@__BuildControlmapPanel();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Panel @__ctrl6;
            @__ctrl6 = this.@__BuildControlemptyPanel();
            @__parser.AddParsedSubObject(@__ctrl6);
            // Resource markup placed between emptyPanel and the second export link.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(32473, 465, true));
            System.Web.UI.WebControls.LinkButton @__ctrl7;
            @__ctrl7 = this.@__BuildControlbtnExportToExcel2();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t        </td>\r\n                    </tr>\r\n                </table>" +
                        "\r\n\r\n            </td>\r\n        </tr>\r\n\t<tr>\r\n            <td width=\"*\" bgc" +
                        "olor=\"#5D7B9D\"  align=\"center\" >\r\n   \t    </td>\r\n        </tr> \r\n    </table" +
                        ">\r\n"));
        }
        
        /// <summary>
        /// Builds the caption label for the right region, using the same "PageCaption" skin as
        /// lblCaption.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlsubCaption() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.subCaption = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.SkinID = "PageCaption";
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "subCaption";
            return @__ctrl;
        }
        
        /// <summary>
        /// HeaderTemplate body for the DataList: one static heading literal, rendered once above
        /// the items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control16(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                Configured BizTalk Applications\r\n                "));
        }
        
        /// <summary>
        /// Builds the literal used in each DataList item. The constructor arguments reserve two
        /// static strings and one data-bound slot, so the output is static 0, then bound 0, then
        /// static 1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control18() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                ");
            @__ctrl.SetStaticString(1, "\r\n                ");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control18);
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs when each item's literal is data-bound. The cast works only because the literal
        /// sits inside a DataList item template; elsewhere the cast would throw.
        /// </summary>
        public void @__DataBind__control18(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl target;
            target = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.WebControls.DataListItem Container;
            Container = ((System.Web.UI.WebControls.DataListItem)(target.BindingContainer));
            // The item's DataItem is turned into text with the current culture, and a null item
            // becomes an empty string. For example, an item "Orders" renders as a newline and
            // indent, then Orders, then a newline and indent.
            target.SetDataBoundString(0, System.Convert.ToString(((System.Object)(Container.DataItem)), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// ItemTemplate body. The DataList calls it once per data item, so each item gets its own
        /// literal and its own binding handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control17(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control18();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        /// <summary>
        /// Builds the application list with the "sideList" skin.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DataList @__BuildControldlMAppList() {
            System.Web.UI.WebControls.DataList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DataList();
            this.dlMAppList = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.SkinID = "sideList";
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // Template builders delay control creation until the DataList instantiates its header
            // and items during data binding.
            @__ctrl.HeaderTemplate = ((System.Web.UI.ITemplate)(new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control16))));
            @__ctrl.ItemTemplate = ((System.Web.UI.ITemplate)(new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control17))));
            @__ctrl.ID = "dlMAppList";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the right content region: table markup, subCaption, a resource block, the
        /// application list and a closing resource block.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <table border=\"0\" bordercolor=\"#5D7B9D\" width=\"100%\" cellpadding=\"0\" c" +
                        "ellspacing=\"2\" align=\"center\">\r\n        <tr>\r\n            <td align=\"center\"" +
                        ">\r\n\t\t    "));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControlsubCaption();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(32938, 863, true));
            System.Web.UI.WebControls.DataList @__ctrl2;
            @__ctrl2 = this.@__BuildControldlMAppList();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(33801, 263, true));
        }
        
        /// <summary>
        /// Sets page-level options and registers the two content templates that the master page
        /// will instantiate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(bam_aspx @__ctrl) {
            // The master page must expose placeholders with the IDs used in the AddContentTemplate
            // calls below, or the framework throws when it applies the content.
            @__ctrl.MasterPageFile = "~/template.master";
            // With view state off, no control on this page persists its state across postbacks.
            // The grid's rows, its page index and the list items exist only if they are bound on
            // that request.
            @__ctrl.EnableViewState = false;
            // Called before the templates are registered, so a culture chosen there is in force
            // when items are later formatted with CurrentCulture.
            this.InitializeCulture();
            // Each key must match a ContentPlaceHolder ID in the master page; the builder runs
            // only when the master instantiates that region.
            this.AddContentTemplate("leftContentPlaceHolder", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("rightContentPlaceHolder", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // These top-level literals are whitespace only; with a master page, the top level of
            // the page holds only whitespace alongside its content regions.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("   "));
        }
        
        /// <summary>
        /// Sets up the page before its lifecycle starts. The steps must run in this order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before the tree is built, because the resource-based literals read their
            // markup through this pointer.
            this.SetStringResourcePointer(ASP.bam_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Attaches the shared dependency list to this instance.
            this.AddWrappedFileDependencies(ASP.bam_aspx.@__fileDependencies);
            // Turns on request validation for the form, query string and cookie collections;
            // reading a value flagged as potentially dangerous throws
            // HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for the page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 309619477;
        }
        
        /// <summary>
        /// Entry point for each request. It passes straight to the Page implementation, which runs
        /// the full lifecycle, including FrameworkInitialize.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
