/*
 * Registers a user across three tables. The click handler inserts a UserRegInfo row from the form
 * fields and the default image, then reads max(UserId) as the new id. That id is used for the
 * UserAccessInfo row (email and password) and an empty UserProfileInfo row, after which the
 * handler redirects to sign-in. The calendar is hidden on each load and shown by ImageButton8;
 * picking a date writes it into the birth-date box.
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

public partial class SignUp  : System.Web.UI.Page, IRequiresSessionState
{
    SqlConnection con;
    SqlConnection con1;
    SqlConnection con2;
    SqlConnection con3;
    SqlDataAdapter da;
    SqlDataAdapter da2;
    SqlCommand cmd;
    SqlCommand cmd1;
    SqlCommand cmd2;
    DataSet ds2;
    string gender;
    int id;
    string imgname = "Default";
    /// <summary>
    /// These image defaults are stored with every new user; nothing on this page changes them.
    /// </summary>
    string imgpath = "~/App_Themes/no-profile-image.png";
    /// <summary>
    /// Static, so it is shared by all requests in this application process, but not across
    /// processes or servers.
    /// </summary>
    static readonly object SignUpLock = new object();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Hidden on every request, so after a date is picked the same postback hides it again
        // while the selection handler fills the box.
        Calendar1.Visible = false;

    }
    private void ClearFields()
    {
        FirstNameTextBox.Text = "";
        LastNameTextBox.Text = "";

        EmailTextBox.Text = "";

        PasswordTextBox.Text = "";
        TextBox1.Text = "";
        PhoneTextBox.Text = "";
        DOBTextBox.Text = "";
        AddressTextBox.Text = "";

        MaleRadioButton.Checked = false;
        FemaleRadioButton2.Checked = false;
    }
    protected void SubmitButton_Click(object sender, EventArgs e)
    {
        // If neither button is checked, gender stays null and is stored as an empty string.
        if (MaleRadioButton.Checked == true)
            gender = "M";

        else if (FemaleRadioButton2.Checked == true)
            gender = "F";

        // One sign-up at a time, so that max(UserId) is the row this one inserted.
        lock (SignUpLock)
        {
            con = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true;");
            con.Open();
            cmd = new SqlCommand(" INSERT INTO UserRegInfo values (@FirstName,@LastName,@Gender,@Address,@Phone,@DOB,@RegDate,@ImgName,@ImgPath)", con);
            cmd.Parameters.AddWithValue("@FirstName", FirstNameTextBox.Text);
            cmd.Parameters.AddWithValue("@LastName", LastNameTextBox.Text);
            cmd.Parameters.AddWithValue("@Gender", gender ?? "");
            cmd.Parameters.AddWithValue("@Address", AddressTextBox.Text);
            // Convert.ToInt64 throws on empty or non-numeric input, such as "555-1234", before
            // anything is written.
            cmd.Parameters.AddWithValue("@Phone", Convert.ToInt64(PhoneTextBox.Text));
            cmd.Parameters.AddWithValue("@DOB", Convert.ToDateTime(DOBTextBox.Text));
            // Round-trips through the short date string to drop the time of day, so 14:30 becomes
            // midnight of the same day.
            cmd.Parameters.AddWithValue("@RegDate", Convert.ToDateTime(DateTime.Now.ToShortDateString()));
            cmd.Parameters.AddWithValue("@ImgName", imgname);
            cmd.Parameters.AddWithValue("@ImgPath", imgpath);
            cmd.ExecuteNonQuery();
            con.Close();

            con2 = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true;");
            con2.Open();

            da2 = new SqlDataAdapter("select max(UserId) as ID from UserRegInfo", con2);
            ds2 = new DataSet();
            da2.Fill(ds2, "ID");
            con2.Close();

            // The id is read while the lock is still held; the later inserts run outside the lock
            // using this value in the page field.
            id = int.Parse(ds2.Tables[0].Rows[0]["ID"].ToString());
        }


        con1 = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true;");
        con1.Open();
        cmd1 = new SqlCommand(" INSERT INTO UserAccessInfo values (@UserId,@Email,@Password)", con1);
        // The same id links the access and profile rows to the new UserRegInfo row.
        cmd1.Parameters.AddWithValue("@UserId", id);
        cmd1.Parameters.AddWithValue("@Email", EmailTextBox.Text);
        cmd1.Parameters.AddWithValue("@Password", PasswordTextBox.Text);
        cmd1.ExecuteNonQuery();
        con1.Close();

        con3 = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true;");
        con3.Open();
        cmd2 = new SqlCommand(" INSERT INTO UserProfileInfo(UserId) values (@UserId)", con3);
        cmd2.Parameters.AddWithValue("@UserId", id);
        cmd2.ExecuteNonQuery();
        con3.Close();
        Response.Redirect("~/SignIn.aspx");
    }
    protected void Calendar1_SelectionChanged(object sender, EventArgs e)
    {
        DOBTextBox.Text = Calendar1.SelectedDate.ToShortDateString();
    }
    protected void MaleRadioButton_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void FemaleRadioButton2_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void ImageButton8_Click(object sender, ImageClickEventArgs e)
    {
        Calendar1.Visible = true;

    }
    
}
