using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BCC.Core;

/// <summary>
/// The maps deployed on the integration server, read from its management database (the
/// connection string ManagementDatabase), in a paged grid with a search, an export to Excel and
/// the list of applications. ASP.bam_aspx, the class compiled from BAM.aspx, derives from it.
/// </summary>
public partial class Maps : System.Web.UI.Page
{
    protected Label lblCaption;
    protected System.Web.UI.WebControls.Image errorImg;
    protected Label lblError;
    protected System.Web.UI.WebControls.Image excel;
    protected LinkButton btnExportToExcel;
    protected ASP.controls_searchcontrol_ascx search;
    protected Panel tablePanel;
    protected GridView gridMaps;
    protected Panel mapPanel;
    protected Panel emptyPanel;
    protected System.Web.UI.WebControls.Image excel2;
    protected LinkButton btnExportToExcel2;
    protected Label subCaption;
    protected DataList dlMAppList;

    private const string MapsQuery =
        "SELECT m.Name AS MapName, s.Name AS SourceSchema, s.RootElement AS SourceSchemaRoot, " +
        "t.Name AS TargetSchema, t.RootElement AS TargetSchemaRoot, a.Name AS Assembly, p.Name AS Application " +
        "FROM Maps m JOIN Schemas s ON s.SchemaID = m.SourceSchemaID JOIN Schemas t ON t.SchemaID = m.TargetSchemaID " +
        "JOIN Assemblies a ON a.AssemblyID = m.AssemblyID JOIN Applications p ON p.ApplicationID = a.ApplicationID " +
        "WHERE m.Name LIKE @search ORDER BY p.Name, m.Name";

    /// <summary>The maps whose name holds the search text.</summary>
    private DataTable SelectMaps()
    {
        return Database.Query("ManagementDatabase", MapsQuery, "@search", "%" + search.SearchText + "%");
    }

    /// <summary>
    /// Binds the grid (or shows the empty panel) and the list of applications on every request,
    /// since view state is off.
    /// </summary>
    private void BindMaps()
    {
        try
        {
            DataTable maps = SelectMaps();
            gridMaps.DataSource = maps;
            gridMaps.DataBind();
            mapPanel.Visible = maps.Rows.Count > 0;
            emptyPanel.Visible = maps.Rows.Count == 0;
            dlMAppList.DataSource = Database.Query("ManagementDatabase", "SELECT Name FROM Applications ORDER BY Name")
                .Rows.Cast<DataRow>().Select(row => (string)row["Name"]).ToList();
            dlMAppList.DataBind();
        }
        catch (Exception ex)
        {
            lblError.Text = HttpUtility.HtmlEncode(ex.Message);
            lblError.Visible = true;
            errorImg.Visible = true;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        lblCaption.Text = "Maps";
        subCaption.Text = "Applications";
        BindMaps();
    }

    protected void gridMaps_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gridMaps.PageIndex = e.NewPageIndex;
        BindMaps();
    }

    /// <summary>
    /// Sends the maps that the search selects, all pages, as an HTML table that Excel opens.
    /// </summary>
    protected void btnExportToExcel_Click(object sender, EventArgs e)
    {
        DataTable maps = SelectMaps();
        GridView export = new GridView();
        export.AutoGenerateColumns = false;
        foreach (DataControlField column in gridMaps.Columns)
            export.Columns.Add(new BoundField { DataField = ((BoundField)column).DataField, HeaderText = column.HeaderText });
        export.DataSource = maps;
        export.DataBind();
        Response.Clear();
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("Content-Disposition", "attachment; filename=Maps.xls");
        using (System.IO.StringWriter text = new System.IO.StringWriter())
        using (HtmlTextWriter writer = new HtmlTextWriter(text))
        {
            export.RenderControl(writer);
            Response.Write("<html><head><meta charset=\"utf-8\"></head><body>" + text + "</body></html>");
        }
        Response.End();
    }
}
