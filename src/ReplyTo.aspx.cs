/*
 * Posts a reply to the topic held in Session["TopicId"]. Page_Load reads the topic and member ids
 * from session on every request, so the click handler uses the current values. A signed-in
 * member's text is inserted into RandomTopicComments and the browser returns to
 * ShowTopicContent.aspx. A visitor whose id is 0 only gets an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
public partial class ReplyTo : System.Web.UI.Page
{
    private SqlConnection con;
    private SqlDataAdapter da;
    private DataSet ds;
    private SqlCommand cmd;
    private int TopicId;
    private int UserId;
    protected void Page_Load(object sender, EventArgs e)
    {
        LabelReply.Text = "Replying to topic ";
        TopicId = Convert.ToInt32(Session["TopicId"]);
        UserId = Convert.ToInt32(Session["UID"]);
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        if (UserId != 0)
        {
            con = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security= true");
            con.Open();
            cmd = new SqlCommand("INSERT INTO RandomTopicComments(TopicId,UserId,CommentContent) VALUES ("
                                                        + TopicId + "," + UserId + ",@Comment)", con);
            cmd.Parameters.AddWithValue("@Comment", txtb1.Text);
            cmd.ExecuteNonQuery();
            con.Close();
            txtb1.Text = " ";
            Response.Redirect("~/ShowTopicContent.aspx");
        }
        else if (UserId == 0)
            Response.Write("<script>alert('You should login first')</script>");
    }

    
}
