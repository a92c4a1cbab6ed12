/*
 * Lists random-board topics in a paged grid, each with its author's full name joined from
 * UserRegInfo. A row command stores that row's topic id in Session["TopicId"]. For the Show
 * command it also redirects to ShowTopicContent, which reads that key. ImageButton1 always leads
 * to the create page; ImageButton8 does so only when the session holds a user id.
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

public partial class Random_Stuff : System.Web.UI.Page, IRequiresSessionState
{
    int uid;
    SqlConnection con;
    SqlDataAdapter da;
    DataSet ds;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing UID becomes 0, which ImageButton8_Click reads as not logged in.
        uid = Convert.ToInt32(Session["UID"]);
        if (!IsPostBack)
        {
            BindData();
        }
       
    }
    protected void GridView1_OnPageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        // Paging needs the data source again, so the query is re-run after the new index is set.
        GridView1.PageIndex = e.NewPageIndex;
        BindData();
    }  
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {

        Response.Redirect("~/Create_New.aspx");

    }
    private void BindData()
    {
        con = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true");
        con.Open();


        // concat joins first and last name with a space, so first name A and last name B become "A
        // B"; topics whose UserId has no matching user are dropped by the join.
        da = new SqlDataAdapter("SELECT rt.TopicId as TopicId, rt.TopicName as TopicName, rt.UserId, u.UserId, concat(u.UserFirstName,' ',u.UserLastName) as UserName FROM RandomTopicsList as rt, UserRegInfo as u WHERE rt.UserId = u.UserId", con);
        ds = new DataSet();
        da.Fill(ds, "RandomTopicsList");
        con.Close();

        if (ds.Tables[0].Rows.Count > 0)
        {
            GridView1.DataSource = ds.Tables[0];
            GridView1.DataBind();
        }
        else
        {
            Response.Write("<script>alert('No Record Found')</script>");

        }

    }


    protected void GridView1_OnRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
       
    }
    protected void GridView1_OnRowEditing(object sender, GridViewEditEventArgs e)
    {
     
    }
 
    protected void GridView1_OnRowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Stored for every command name, not only Show; CommandArgument must parse as an int or
        // Convert throws.
        Session["TopicId"] = Convert.ToInt32(e.CommandArgument);
        if (e.CommandName == "Show")
        {
            Show();
        }
    }
    

    private void Show()
    {
        Response.Redirect("~/ShowTopicContent.aspx");
    }
    protected void ImageButton8_Click(object sender, ImageClickEventArgs e)
    {

        if (uid != 0)
        {
            Response.Redirect("~/Create_New.aspx");
        }
        else
        {
            if (uid == 0)
            {
                Response.Write("<script>alert('You should login first')</script>");
            }
        }

    }
}               
