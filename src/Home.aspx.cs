/*
 * Builds the home page: a greeting, links to the most recently commented topic in each of the two
 * topic areas, and the newest registered member. The greeting and recent links are built only on
 * the first request, but the newest member is queried on every request. ShowRecent saves each
 * recent topic id in session, and the link handlers copy it into Session["TopicId"] before
 * redirecting.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
public partial class Home : System.Web.UI.Page
{
    SqlConnection con, con1, con2;
    SqlDataAdapter da, da1, da2;
    DataSet ds, ds1, ds2;
    SqlCommand cmd;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request fills the greeting and links; postbacks do not refill them here.
        if (!IsPostBack)
        {
            lbl1.Text = "Welcome, ";
            if (Session["UID"] == null)
            {
                lbl1.Text += "Guest";
                ShowRecent();
            }
            else
            {
                lbl1.Text += (string)Session["FName"];
                ShowRecent();
            }
        }
        BindData();
    }
    void ShowRecent()
    {
        con2 = new SqlConnection("server = IXVALIX-PC; database=ForumProj; Integrated Security=true;");
        con2.Open();
        // Finds the topic owning the highest CommentId and joins it with its comments, so one row
        // per comment comes back and only the first is read. For example, if CommentId 42 is the
        // highest and belongs to topic 7, which has three comments, three rows all name topic 7.
        da2 = new SqlDataAdapter("SELECT rtc.TopicId AS TopicId, rt.TopicId, rt.TopicName as TopicName  "+
                                 "FROM RandomTopicsList as rt, RandomTopicComments as rtc "+
                                 "where rt.TopicId = rtc.TopicId "+
                                 "AND rtc.TopicId=(SELECT TopicId FROM RandomTopicComments " + 
                                 "WHERE CommentId = (SELECT MAX(CommentId) FROM RandomTopicComments))", con2);
        ds2 = new DataSet();
        da2.Fill(ds2, "Recent");
        con2.Close();
        // With no comments at all nothing comes back and RecentTopic is not written, so the link
        // click does nothing unless an earlier request set it.
        if (ds2.Tables[0].Rows.Count > 0)
        {
            LinkButton5.Text = ds2.Tables[0].Rows[0]["TopicName"].ToString();
            Session["RecentTopic"] = ds2.Tables[0].Rows[0]["TopicId"].ToString();
        }
        else
        {
            LinkButton5.Text = "No Recent Topic";
        }

        con1 = new SqlConnection("server = IXVALIX-PC; database=ForumProj; Integrated Security=true;");
        con1.Open();
        // The same lookup as above, run against the main topic tables.
        da1 = new SqlDataAdapter("SELECT mtc.TopicId AS TopicId, mt.TopicId, mt.TopicName as TopicName  "+
                                 "FROM MainTopicsList as mt, MainTopicComments as mtc "+
                                 "where mt.TopicId = mtc.TopicId "+
                                 "AND mtc.TopicId=(SELECT TopicId FROM MainTopicComments "+ 
                                 "WHERE CommentId = (SELECT MAX(CommentId) FROM MainTopicComments))", con1);
        ds1 = new DataSet();
        da1.Fill(ds1, "Recent");
        con1.Close();
        if (ds1.Tables[0].Rows.Count > 0)
        {
            LinkButton4.Text = ds1.Tables[0].Rows[0]["TopicName"].ToString();
            Session["RecentMainTopic"] = ds1.Tables[0].Rows[0]["TopicId"].ToString();
        }
        else
        {
            LinkButton4.Text = "No Recent Topic";
        }

        
    }
    protected void LinkButton5_Click(object sender, EventArgs e)
    {
        OpenTopic("RecentTopic", "~/ShowTopicContent.aspx");
    }
    protected void LinkButton4_Click(object sender, EventArgs e)
    {
        OpenTopic("RecentMainTopic", "~/MainShowTopicContent.aspx");
    }
    /// <summary>
    /// Copies the id saved under the given key into TopicId as an int, the same key MainStuff and
    /// ReplyTo use, then redirects. If nothing was saved, the click stays on this page.
    /// </summary>
    void OpenTopic(string recent, string page)
    {
        if (Session[recent] != null)
        {
            Session["TopicId"] = Convert.ToInt32(Session[recent]);
            Response.Redirect(page);
        }
    }
    void BindData()
    {
        con2 = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=true");
        // The member with the highest UserId counts as the newest. The connection is never opened
        // here; Fill opens and closes it itself.
        da2 = new SqlDataAdapter("SELECT concat(UserFirstName, + ' ' + UserLastname) AS Name FROM UserRegInfo " +
            "WHERE USerId = (SELECT Max(UserId) FROM UserRegInfo);", con2);
        ds2 = new DataSet();
        da2.Fill(ds2, "Newest");
        if (ds2.Tables[0].Rows.Count > 0)
            Label4.Text = ds2.Tables[0].Rows[0]["Name"].ToString();
        con2.Close();
    }
}
