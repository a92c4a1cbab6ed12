/*
 * Shows one main-forum topic and its comments, using the topic id held in Session["TopicId"]. On
 * the first request BindData fills the title label and content box from MainTopicsList. It then
 * binds the comments to GridView1, each joined to its author's first name and image path and
 * sorted by CommentId. Paging re-runs the same queries. The reply button sends logged-in users to
 * the reply page, which reads the same session key.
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

public partial class MainShowTopicContent : System.Web.UI.Page, IRequiresSessionState
{ 
    SqlConnection con;
    SqlConnection con1;
    SqlConnection con2;
    SqlConnection con3;
    SqlDataAdapter da;
    SqlDataAdapter da1;
    SqlDataAdapter da2;
    SqlDataAdapter da3;
    DataSet ds;
    DataSet ds1;
    DataSet ds2;
    DataSet ds3;
    int id;
    int uid;
    string img;
    string nm;
    int i;
    int j;

    protected void Page_Load(object sender, EventArgs e)
    {

        // Read on every request, postbacks included, so the reply button sees the current login; a
        // missing value becomes 0.
        uid = Convert.ToInt32(Session["UID"]);
        if (!IsPostBack)
        {
            // Without a topic id there is nothing to show, so the visitor goes back to the main
            // topic list.
            if (Session["TopicId"] == null)
            {

                Response.Redirect("~/MainStuff.aspx");

            }
            else
            {
                
                BindData();
            
            }



        }        
    }

    private void BindData()
    {
        // Unboxing cast, so the session value must have been stored as an int; any other type
        // throws InvalidCastException.
        id = (int)Session["TopicId"];

        con = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true");
        con.Open();


        da = new SqlDataAdapter("SELECT * FROM MainTopicsList WHERE TopicId=@TopicId", con);
        da.SelectCommand.Parameters.AddWithValue("@TopicId", id);
        ds = new DataSet();
        da.Fill(ds, "MainTopicsList");
        con.Close();

        // A missing topic only raises an alert; the comment query still runs afterwards.
        if (ds.Tables[0].Rows.Count > 0)
        {
            TopicNameLabel.Text = ds.Tables[0].Rows[0]["TopicName"].ToString();
            Tbox2.Text = ds.Tables[0].Rows[0]["TopicContent"].ToString();

        }
        else
        {
            Response.Write("<script>alert('No Record Found')</script>");

        }
        con1 = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true");
        con1.Open();

        da1 = new SqlDataAdapter("select  uri.ImgPath as ImgPath,uri.UserFirstName as Name,  mtc.CommentContent As Comment from UserRegInfo as uri, MainTopicComments as mtc where uri.UserId = mtc.UserId and mtc.TopicId=@TopicId order by mtc.CommentId", con);
        da1.SelectCommand.Parameters.AddWithValue("@TopicId", id);
        ds1 = new DataSet();
        da1.Fill(ds1, "CommentContent");
        con1.Close();
        if (ds1.Tables[0].Rows.Count > 0)
        {
            GridView1.DataSource = ds1.Tables[0];
            GridView1.DataBind();
        }

    }
    protected void GridView1_PageIndexChanged(object sender, EventArgs e)
    {

    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void ImageButton8_Click(object sender, ImageClickEventArgs e)
    {

        if (uid != 0)
        {
            Response.Redirect("~/ReplyToMain.aspx");
        }
        else
        {
            if (uid == 0)
            {
                Response.Write("<script>alert('You should login first')</script>");
            }
        }

    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index is set before rebinding, because the grid pages over the full comment
        // table it is given.
        GridView1.PageIndex = e.NewPageIndex;

        BindData();
    }
}
