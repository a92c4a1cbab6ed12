/*
 * Shows the signed-in member's profile and lets the member change the status text and reach the
 * picture upload page. Page_Load fills everything through BindData only on the first request, and
 * only when a member id is in session. BindData runs one query per field and appends each result
 * to the label's markup text. It then ranks the member from the summed post counts.
 * EditStatus_Click reveals the status editor, EditDoneButton_Click saves it, and Edit_Status
 * re-reads it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
public partial class UserProfile : System.Web.UI.Page
{
    SqlConnection con, con3, con2, con1, con4, con5, con6, con7, con8, con9, con10;
    DataSet ds, ds1, ds2, ds3, ds4, ds5, ds6, ds7, ds8, ds9, ds10, ds11, ds12;
    SqlCommand cmd;
    SqlDataAdapter da, da1, da2, da3, da4, da5, da6, da7, da8, da9, da10, da11, da12;
    int id;
    int p1, p2, p3, p4, nop;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Read on every request because the status update on a postback also needs it; a missing
        // UID gives 0.
        id = Convert.ToInt32(Session["UID"]);
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty((string)Session["UID"]))
            {
                NewStatusTextBox.Text = "";
                BindData();
            }
            else
            {
                Response.Write("<script>alert('Please Login...')</script>");
            }
        }
    }
    /// <summary>
    /// Maps a post total to a rank: 0–5 Newbie, 6–15 Starter, 16–30 Regular Member, 31 and up
    /// Respected Member. For example, 4 topics and 9 comments total 13, which is Starter. Only a
    /// negative total reaches ".", and the counts passed in from BindData are never negative.
    /// </summary>
    string ReputationMethod(int p)
    {
        if (p >= 0 && p<= 5)
            return "Newbie";
        else if (p >= 6 && p <= 15)
            return "Starter";
        else if (p >= 16 && p <= 30)
            return "Regular Member";
       else if (p >= 31)
            return "Respected Member";

        return ".";

    }
    /// <summary>
    /// Each section opens a fresh connection, fills a DataSet and closes it. The only ordering need
    /// is that p1–p4 are set before the reputation line at the end.
    /// </summary>
    void BindData()
    {
        //---------------------------------------------
        // mai Pic Grid bhara he
        //---------------------------------------------
        con = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=True;");
        con.Open();
        // With no matching row the grid binds to an empty table.
        da = new SqlDataAdapter("Select ImgPath FROM UserRegInfo where UserId= " + id + "",con);
        ds = new DataSet();
        da.Fill(ds, "ProfilePic");

        ProfilePicGrid.DataSource = ds.Tables[0];
        ProfilePicGrid.DataBind();

        con.Close();
        //---------------------------------------------
        // Reputation Counting
        //---------------------------------------------
        con1 = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=True;");
        con1.Open();
        // Queries to count the topics and comments posted by the user.
        da1 = new SqlDataAdapter("SELECT count(TopicId) as TopicId from RandomTopicsList group by UserId having UserId="+id+"", con1);
        da2 = new SqlDataAdapter("SELECT count(TopicId) as TopicId from RandomTopicComments group by UserId having UserId=" + id + "", con1);
        da3 = new SqlDataAdapter("SELECT count(TopicId) as TopicId from MainTopicsList group by UserId having UserId=" + id + "", con1);
        da4 = new SqlDataAdapter("SELECT count(TopicId) as TopicId from MainTopicComments group by UserId having UserId=" + id + "", con1);

        ds1 = new DataSet();
        ds2 = new DataSet();
        ds3 = new DataSet();
        ds4 = new DataSet();

        // All four fills share con1, which stays open until the last one finishes.
        da1.Fill(ds1, "RTL");
        da2.Fill(ds2, "RTC");
        da3.Fill(ds3, "MTL");
        da4.Fill(ds4, "MTC");
        con1.Close();

        if (ds1.Tables[0].Rows.Count > 0)
            p1 = Convert.ToInt32(ds1.Tables[0].Rows[0]["TopicId"]);
        else
            p1 = 0;
        if (ds2.Tables[0].Rows.Count > 0)
            p2 = Convert.ToInt32(ds2.Tables[0].Rows[0]["TopicId"]);
        else
            p2 = 0;
        if (ds3.Tables[0].Rows.Count > 0)
            p3 = Convert.ToInt32(ds3.Tables[0].Rows[0]["TopicId"]);
        else
            p3 = 0;
        if (ds4.Tables[0].Rows.Count > 0)
            p4 = Convert.ToInt32(ds4.Tables[0].Rows[0]["TopicId"]);
        else
            p4 = 0;
        // The total is appended to the label's existing text, as are the fields below. BindData
        // runs only on the first request, so nothing is appended twice. For example, 2 and 3
        // topics plus 5 and 1 comments show 11.
        NoOfPostsLabel.Text += Convert.ToString(p1+p2+p3+p4);
        //---------------------------------------
        // User Name nikalna
        //-------------------------------------------------
        con2 = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=True;");
        con2.Open();
        da5 = new SqlDataAdapter("SELECT [UserName] FROM UserAccessInfo WHERE UserId=" + id + "", con2);
        ds5 = new DataSet();
        da5.Fill(ds5, "UserName");
        // Unlike the gender, birth date and phone lookups, these three read row 0 without a
        // row-count check, so they require the member's rows to exist.
        Label1.Text += ds5.Tables[0].Rows[0]["UserName"].ToString();
        con2.Close();
        //---------------------------------------
        // Date JOined nikalna
        //-------------------------------------------------
        con3 = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=True;");
        con3.Open();
        // Style 111 gives yyyy/mm/dd, which fits exactly in varchar(10).
        da6 = new SqlDataAdapter("SELECT convert(varchar(10),DateJoined,111) as DateJoined FROM UserRegInfo WHERE UserId=" + id + "", con3);
        ds6 = new DataSet();
        da6.Fill(ds6, "DateJoined");
        Label2.Text += ds6.Tables[0].Rows[0]["DateJoined"].ToString();
        con3.Close();
        //---------------------------------------
        // Name nikalna
        //-------------------------------------------------
        con4 = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=True;");
        con4.Open();
        da7 = new SqlDataAdapter("SELECT concat(UserFirstName, + ' ' + UserLastName) as Names FROM UserRegInfo WHERE UserId=" + id + "", con4);
        ds7 = new DataSet();
        da7.Fill(ds7, "Name");
        Label3.Text += ds7.Tables[0].Rows[0]["Names"].ToString();
        con4.Close();
        //---------------------------------------
        // Gender Nikalna
        //-------------------------------------------------
        con5 = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=True;");
        con5.Open();
        da8 = new SqlDataAdapter("SELECT [UserGender] FROM UserRegInfo WHERE UserId=" + id + "", con5);
        ds8 = new DataSet();
        da8.Fill(ds8, "Gender");
        // Not Specified appears only when no UserRegInfo row matches; a NULL gender turns into an
        // empty string through ToString.
        if (ds8.Tables[0].Rows.Count > 0)
        { Label4.Text += ds8.Tables[0].Rows[0]["UserGender"].ToString(); }
        else 
        { Label4.Text += "Not Specified"; }
        con5.Close();
        //---------------------------------------
        // DOB Nikalna
        //-------------------------------------------------
        con6 = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=True;");
        con6.Open();
        da9 = new SqlDataAdapter("SELECT convert(varchar(10),UserDOB,111) as UserDOB " +
            " FROM UserRegInfo WHERE UserId=" + id + "", con6);
        ds9 = new DataSet();
        da9.Fill(ds9, "DOB");
        if (ds9.Tables[0].Rows.Count > 0)
        { Label5.Text += ds9.Tables[0].Rows[0]["UserDOB"].ToString(); }
        else
        { Label5.Text += "Not Specified"; }
        con6.Close();
        //---------------------------------------
        // Phone Number Nikalna
        //-------------------------------------------------
        con7 = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=True;");
        con7.Open();
        da10 = new SqlDataAdapter("SELECT UserPhNo FROM UserRegInfo WHERE UserId=" + id + "", con7);
        ds10 = new DataSet();
        da10.Fill(ds10, "PhNo");
        if (ds10.Tables[0].Rows.Count > 0)
        { Label6.Text += ds10.Tables[0].Rows[0]["UserPhNo"].ToString(); }
        else
        { Label6.Text += "Not Specified"; }
        con7.Close();
        Edit_Status();

        //----------------------------------------------
        //Reputation Status Nikalna.
        //----------------------------------------------
        Label8.Text = ReputationMethod(p1 + p2 + p3 + p4);      
    }
    //---------------------------------------------------------------
    // STATUS CHANGE KA ON PRESSING LINK BUTTON.
    //---------------------------------------------------------------
    protected void EditStatus_Click(object sender, EventArgs e)
    {
        // Only shows the editor; nothing is saved until EditDoneButton_Click.
        NewStatusTextBox.Visible = true;
        EditDoneButton.Visible = true;
    }
    //---------------------------------------------------------------
    // STATUS CHANGE KA ON PRESSING EDIT BUTTON.
    //---------------------------------------------------------------
    protected void EditDoneButton_Click(object sender, ImageClickEventArgs e)
    {
        con10 = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=true;");
        con10.Open();
        // Updates an existing UserProfileInfo row only; if the member has none, nothing changes
        // and the label still reads No Status Set.
        cmd = new SqlCommand("UPDATE UserProfileInfo SET Status = @Status WHERE UserId = " + id + "", con10);
        cmd.Parameters.AddWithValue("@Status", NewStatusTextBox.Text);
        cmd.ExecuteNonQuery();
        con10.Close();
        // Hiding the editor and calling Edit_Status alone refreshes the status without re-running
        // BindData, which would append to every label again.
        NewStatusTextBox.Visible = false;
        EditDoneButton.Visible = false;
        Edit_Status();
    }
    //---------------------------------------------------------------
    // STATUS EDIT KARNE KA METHOD
    //---------------------------------------------------------------
    void Edit_Status()
    {
        con8 = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=True;");
        con8.Open();
        da11 = new SqlDataAdapter("SELECT Status FROM UserProfileInfo WHERE UserId=" + id + "", con8);
        ds11 = new DataSet();
        da11.Fill(ds11, "Status");
        // A missing row, a NULL and a blank or whitespace-only status all show No Status Set.
        if (ds11.Tables[0].Rows.Count > 0 && ds11.Tables[0].Rows[0]["Status"].ToString().Trim() != "")
            Label7.Text = ds11.Tables[0].Rows[0]["Status"].ToString();
        else
            Label7.Text = "No Status Set";
        con8.Close();
    }
    //---------------------------------------------------------------
    // CHANGE PROFILE PIC KA BUTTON!!
    //---------------------------------------------------------------
    protected void LinkButton4_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/UploadImage.aspx");
    }
    /// <summary>
    /// An overload taking ImageClickEventArgs, so an image button can use the same handler name;
    /// both overloads go to UploadImage.aspx.
    /// </summary>
    protected void LinkButton4_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("~/UploadImage.aspx");
    }
}
