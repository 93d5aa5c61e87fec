/*
 * Fills cascading drop-down lists from SQL Server: choosing a country loads the matching tbl_state
 * rows into ddlState, and choosing a state loads the matching tbl_city rows into ddlCity.
 * Page_Load builds the connection from the MyConStr connection string on every request, and both
 * selection handlers share it, opening it before their query and closing it afterwards. Each
 * handler binds the data reader straight to its list, then adds a placeholder item with value "0"
 * at the top.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
namespace DinamicDDL
{
    public class DinamicDDL : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected DropDownList ddlCountry;
        protected DropDownList ddlState;
        protected DropDownList ddlCity;

        SqlConnection con = null;
        SqlCommand cmd = null;
        SqlDataReader dr = null;
        string strSqlCmd = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before the selection handlers on each postback, so con is already set when they
            // use it; the connection is only created here, not opened.
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["MyConStr"].ConnectionString);

        }
        protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            strSqlCmd = "select * from tbl_state where countryid=@countryid";
            cmd = new SqlCommand(strSqlCmd, con);
            cmd.Parameters.AddWithValue("@countryid", ddlCountry.SelectedValue);

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }

            try
            {
                dr = cmd.ExecuteReader();
                ddlState.DataSource = dr;
                ddlState.DataTextField = "state";
                ddlState.DataValueField = "id";

                ddlState.DataBind();
                // Inserted after DataBind, because binding replaces the list's items; index 0
                // places the placeholder above the bound rows.
                ddlState.Items.Insert(0, new ListItem("-انتخاب کنید-", "0"));
            }
            finally
            {
                if (con.State != System.Data.ConnectionState.Closed)
                    con.Close();
            }

        }

        protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
        {
            strSqlCmd = "select * from tbl_city where stateid=@stateid";
            cmd = new SqlCommand(strSqlCmd, con);
            cmd.Parameters.AddWithValue("@stateid", ddlState.SelectedValue);

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }

            try
            {
                dr = cmd.ExecuteReader();
                ddlCity.DataSource = dr;
                ddlCity.DataTextField = "city";
                // Only the display field is mapped here, so each city item's value is the same as
                // its text.
                ddlCity.DataBind();
                ddlCity.Items.Insert(0, new ListItem("-انتخاب کنید-", "0"));
            }
            finally
            {
                if (con.State != System.Data.ConnectionState.Closed)
                    con.Close();
            }

        }


    }
}
