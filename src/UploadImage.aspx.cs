/*
 * Saves a signed-in member's uploaded picture under App_Themes/UploadedImages, records its path
 * and name on the member's UserRegInfo row, then redirects to the profile page. The click handler
 * checks sign-in again itself. The load-time check only writes a warning on the first request and
 * does not stop a postback. Files are accepted by extension alone: gif, jpg, jpeg, png or bmp.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;
public partial class UploadImage : System.Web.UI.Page
{
    int id;
    SqlConnection con;
    SqlCommand cmd, cmd1;
    string loc;
    protected void Page_Load(object sender, EventArgs e)
    {
        id = Convert.ToInt32(Session["UID"]);
        if (!IsPostBack)
        {
            StatusLabel.Text = "";
            // The cast holds because SignIn stores UID as a string.
            if (string.IsNullOrEmpty((string)Session["UID"]))
            {
                Response.Write("<script>alert('Please Login...')</script>");
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["UID"]))
        {
            Response.Write("<script>alert('Please Login...')</script>");
            return;
        }
        string savepath = Server.MapPath("~/App_Themes/UploadedImages/");
        if (ProfilePicUpload.HasFile)
        {
            // The member's id keeps two members' files of the same name apart.
            string fn = id + "_" + ProfilePicUpload.FileName;
            // Lower-casing makes the check case-insensitive, so photo.JPG passes as .jpg.
            String fileExt = System.IO.Path.GetExtension(ProfilePicUpload.FileName).ToLower();

            // Check extension
            switch (fileExt)
            {
                case (".gif"):
                case (".jpg"):
                case (".jpeg"):
                case (".png"):
                case (".bmp"):
                    break;
                default:
                    Response.Write("<script>alert('ERROR:This is not an allowed file type')</script>");
                    return;
            }

            // For example, member 12 uploading cat.png saves to UploadedImages/12_cat.png, and a
            // later upload of the same name by that member overwrites it.
            savepath += fn;

            // Saving the file
            ProfilePicUpload.SaveAs(savepath);
            StatusLabel.Text = "Your file was saved as " + fn;
            
            // The database gets the app-relative ~/ path rather than the physical savepath.
            loc = "~/App_Themes/UploadedImages/" + fn;

            // Connecting to database.
            con = new SqlConnection("server=IXVALIX-PC; database=ForumProj; Integrated Security=true");
            con.Open();

            // Updating the user's image in the database.
            cmd = new SqlCommand("UPDATE UserRegInfo SET ImgPath = @ImgPath, " +
                                 "ImgName = @ImgName  WHERE UserId = "+ id +"", con);
            cmd.Parameters.AddWithValue("@ImgPath", loc);
            cmd.Parameters.AddWithValue("@ImgName", fn);

            cmd.ExecuteNonQuery();
            con.Close();
            
            Response.Redirect("~/UserProfile.aspx");
        }
        else
        {
            StatusLabel.Text = "Select an image first";
        }
    }
}
