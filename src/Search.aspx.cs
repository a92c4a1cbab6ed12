/*
 * Searches by exact match. One button looks up topics in RandomTopicsList by name; the other looks
 * up users in UserRegInfo by first name. Each binds the matching names to the shared GridView1, or
 * writes an alert when nothing matches, and then both text boxes are cleared.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.SessionState;

public partial class Search: System.Web.UI.Page, IRequiresSessionState
{
    SqlConnection con;
    SqlDataAdapter da;
    DataSet ds;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only assigns a source without calling DataBind, so the grid shows rows only after a
        // search method binds it.
        GridView1.DataSource = " ";
    }

    private void BindDataTopic()
    {

        con = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true");
        con.Open();

        da = new SqlDataAdapter("SELECT TopicName from RandomTopicsList WHERE TopicName =@TopicName", con);
        // Uses equality rather than LIKE, so "forum" does not match "Forum tips"; case sensitivity
        // follows the database collation.
        da.SelectCommand.Parameters.AddWithValue("@TopicName", TextBox2.Text);
        ds = new DataSet();
        da.Fill(ds, "TopicSearch");
        con.Close();
        if (ds.Tables[0].Rows.Count > 0)
        {
            GridView1.DataSource = ds.Tables[0];
            GridView1.DataBind();
        }
        else
        {

            Response.Write("<script> alert('No Results Found')</script>");
        }

    }

    private void BindDataUser()
    {

        con = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true");
        con.Open();

        da = new SqlDataAdapter("SELECT UserFirstName from UserRegInfo WHERE UserFirstName=@UserFirstName",con);
        da.SelectCommand.Parameters.AddWithValue("@UserFirstName", TextBox1.Text);
        ds = new DataSet();
        da.Fill(ds, "NameSearch");
        con.Close();
        if (ds.Tables[0].Rows.Count > 0)
        {
            GridView1.DataSource = ds.Tables[0];
            GridView1.DataBind();
        }
        else
        {

            Response.Write("<script> alert('No Results Found')</script>");
        }

    }

    protected void UserSearchButton_Click(object sender, ImageClickEventArgs e)
    {
        BindDataUser();
        // Cleared after the search has run, so the query still saw the typed text.
        TextBox1.Text = "";
        TextBox2.Text = "";
    }
    protected void TopicSearchButton_Click(object sender, ImageClickEventArgs e)
    {
        BindDataTopic();
        TextBox1.Text = "";
        TextBox2.Text = "";
    }
}
