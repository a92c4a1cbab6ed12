/*
 * Shows each random-board topic that has comments, with its TopicId and highest CommentId grouped
 * from RandomTopicComments. The result is bound to GridView1 on the first request only.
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

public partial class ShowRecentEach: System.Web.UI.Page, IRequiresSessionState
{
    SqlConnection con;
    SqlDataAdapter da;
    DataSet ds;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
        
        BindData();
        }
    }

    private void BindData()
    {
        con = new SqlConnection("server=forum-db.example; database=ForumProj; Integrated Security=true");
        con.Open();

        // The aggregate has no alias, so the DataTable names that column Column1; topics with no
        // comments produce no row.
        da = new SqlDataAdapter("SELECT TopicId,max(CommentId) from RandomTopicComments GROUP BY TopicId",con);
        ds = new DataSet();
        da.Fill(ds, "TopicComments");
        con.Close();
        if (ds.Tables[0].Rows.Count > 0)
        {
            GridView1.DataSource = ds.Tables[0];
            GridView1.DataBind();
        }
    }
}
