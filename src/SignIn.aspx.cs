/*
 * Signs a member in by matching the entered user name and password against UserAccessInfo joined
 * with UserRegInfo. On a match the member's id and first name go into session as strings, which
 * other pages read to tell members from guests, and the browser moves to Home.aspx. Otherwise an
 * alert script is written.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
public partial class SignIn : System.Web.UI.Page
{
    SqlConnection con, con1;
    SqlDataAdapter da, da1;
    DataSet ds, ds1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            UserIdTextBox.Text = "";
            PassTextBox.Text = "";
        }
    }
    protected void SignInButton_Click(object sender, EventArgs e)
    {
        con = new SqlConnection("server=IXVALIX-PC; Database=ForumProj; Integrated Security=true;");
        con.Open();
        da = new SqlDataAdapter("select ua.UserId as UId,ur.UserId,ur.UserFirstName as FirstName from UserAccessInfo as ua,UserRegInfo as ur where ua.UserId=ur.UserId and ua.UserName = @UserName and ua.Password= @Password", con);
        da.SelectCommand.Parameters.AddWithValue("@UserName", this.UserIdTextBox.Text);
        da.SelectCommand.Parameters.AddWithValue("@Password", this.PassTextBox.Text);
        ds = new DataSet();
        da.Fill(ds, "UserAccessInfo");
        con.Close();

        // If several rows match, only the first is used.
        if (ds.Tables[0].Rows.Count > 0)
        {
            // Stored as a string because UploadImage and UserProfile cast Session["UID"] to
            // string, while other pages convert it with Convert.ToInt32.
            Session["UID"] = ds.Tables[0].Rows[0]["UId"].ToString();
            Session["FName"] = ds.Tables[0].Rows[0]["FirstName"].ToString();
            Response.Redirect("~/Home.aspx");
        }
        else
        {
            Response.Write("<script>alert('Login Failed. Incorrect UserID/Password combination')</script>");
        }
    }
}
