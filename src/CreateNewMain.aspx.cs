/*
 * Lets a signed-in member add a main topic. Page_Load reads the member id from session on every
 * request. The button handler inserts the three text boxes and that id as a new MainTopicsList
 * row, then redirects to the topic list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
public partial class CreateNewMain : System.Web.UI.Page
{
    SqlConnection con;
    SqlCommand cmd;
    int uid;
    protected void Page_Load(object sender, EventArgs e)
    {
        uid = Convert.ToInt32(Session["UID"]);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Convert.ToInt32 turns a missing session value into 0, so with nobody signed in the click
        // does nothing.
        if (uid != 0)
        {
            con = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security = true");
            con.Open();
            cmd = new SqlCommand("INSERT INTO MainTopicsList VALUES (@Topic,@Des,@Content," + uid + ")", con);
            cmd.Parameters.AddWithValue("@Topic", TopicTextBox.Text);
            cmd.Parameters.AddWithValue("@Des", DesTextBox.Text);
            cmd.Parameters.AddWithValue("@Content", ContentTextBox.Text);
            cmd.ExecuteNonQuery();
            con.Close();
            clear();
            Response.Redirect("~/MainStuff.aspx");
        }
    }
    protected void clear()
    {
        TopicTextBox.Text = "";
        DesTextBox.Text = "";
        ContentTextBox.Text = "";
    }
}
