/*
 * Posts a comment on a main-forum topic. Page_Load reads the topic id and the user id from session
 * on each request. The button handler inserts a MainTopicComments row from those ids and the reply
 * text. It then returns to MainShowTopicContent, which lists comments for the same session topic
 * id. Without a user id it only shows a login alert.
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

public partial class ReplyToMain : System.Web.UI.Page, IRequiresSessionState
{
    SqlConnection con;
    SqlDataAdapter da;
    DataSet ds;
    SqlCommand cmd;
    int TopicId;
    int UserId;

    protected void Page_Load(object sender, EventArgs e)
    {
        LabelReply.Text = "Replying to topic ";
        // A missing session value becomes 0 here rather than throwing.
        TopicId = Convert.ToInt32(Session["TopicId"]);
        UserId = Convert.ToInt32(Session["UID"]);

    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {

        if (UserId != 0)
        {
            con = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security= true");
            con.Open();
            cmd = new SqlCommand("INSERT INTO MainTopicComments(TopicId,UserId,CommentContent) VALUES (@TopicId,@UserId,@CommentContent)", con);
            cmd.Parameters.AddWithValue("@TopicId", TopicId);
            cmd.Parameters.AddWithValue("@UserId", UserId);
            cmd.Parameters.AddWithValue("@CommentContent", txtb1.Text);
            cmd.ExecuteNonQuery();
            con.Close();
            txtb1.Text = " ";

            // The topic page still finds the same Session["TopicId"], so it reloads the topic that
            // now includes this comment.
            Response.Redirect("~/MainShowTopicContent.aspx");
        }
        else
        {
            if (UserId == 0)
            {
                Response.Write("<script>alert('You should login first')</script>");
            }
        }
    }
}
