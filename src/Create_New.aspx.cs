/*
 * Lets a signed-in user post a new topic. Page_Load reads the user id from session on every
 * request. The button handler inserts one RandomTopicsList row built from the three text boxes and
 * that id, then redirects to the topic list. With no id it only shows a login alert.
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

public partial class Create_New  : System.Web.UI.Page, IRequiresSessionState
{
    SqlConnection con;
    SqlDataAdapter da;
    SqlCommand cmd;
    DataSet ds;
    int uid;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToInt32 turns a missing session value (null) into 0, and the click handler reads
        // 0 as not logged in.
        uid = Convert.ToInt32(Session["UID"]);
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

        if (uid != 0)
        {
            con = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true");
            con.Open();
            cmd = new SqlCommand("INSERT INTO RandomTopicsList values (@TopicName,@Description,@Content,@UserId)", con);
            cmd.Parameters.AddWithValue("@TopicName", TopicTextBox.Text);
            cmd.Parameters.AddWithValue("@Description", desctxt.Text);
            cmd.Parameters.AddWithValue("@Content", ContentTextBox.Text);
            cmd.Parameters.AddWithValue("@UserId", uid);
            cmd.ExecuteNonQuery();
            con.Close();

            TopicTextBox.Text = " ";
            ContentTextBox.Text = " ";
            Response.Redirect("~/Random_Stuff.aspx");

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
