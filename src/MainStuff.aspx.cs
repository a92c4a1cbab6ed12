/*
 * Lists main topics with their authors' full names in a paged grid and leads to topic creation or
 * display. BindData reloads the whole list on the first request and on each page change. A row
 * command stores that row's topic id in Session["TopicId"] before a Show command redirects, so the
 * display page finds the chosen topic in session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
public partial class MainStuff : System.Web.UI.Page
{
    SqlConnection con;
    SqlDataAdapter da;
    DataSet ds;
    int uid, tid;

    protected void Page_Load(object sender, EventArgs e)
    {
        uid = Convert.ToInt32(Session["UID"]);
        if (!IsPostBack)
        {
            BindData();
        }
    }

    protected void GridView1_OnPageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        BindData();
    }
    protected void ImageButton8_Click(object sender, ImageClickEventArgs e)
    {
        // uid is 0 when Session["UID"] is missing, because Convert.ToInt32 maps null to 0.
        if (uid != 0)
            Response.Redirect("~/CreateNewMain.aspx");
        else if (uid == 0)
            Response.Write("<script>alert('You should login first')</script>");
    }
    private void BindData()
    {
        con = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=true");
        con.Open();
        da = new SqlDataAdapter("SELECT rt.TopicId as TopicId, rt.TopicName as TopicName, rt.UserId, u.UserId, concat(u.UserFirstName,' ',u.UserLastName) as UserName FROM MainTopicsList as rt, UserRegInfo as u WHERE rt.UserId = u.UserId", con);
        ds = new DataSet();
        da.Fill(ds, "MainTopicList");
        con.Close();
        // An empty result leaves the grid unbound and writes an alert script into the response
        // instead.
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

    void Show()
    {
        Response.Redirect("~/MainShowTopicContent.aspx");
    }
    protected void GridView1_OnRowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The id is stored for every row command, before the command name is checked.
        Session["TopicId"] = Convert.ToInt32(e.CommandArgument);
        if (e.CommandName == "Show")
            Show();
    }
}
