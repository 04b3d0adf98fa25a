/*
 * Lists and accepts comments for the item whose id is in the query string. CommentDataBind loads
 * every comment of commentType for that id and pages them five at a time through a
 * PagedDataSource. The page number is kept in the CurrentPage label, and the previous and next
 * links are shown or hidden to match. Each row's author icon and display name are filled from that
 * author's profile as the row binds. Button_upload_Click reads score, ship-time choice and text
 * from the signed-in template of LoginViewComment, stores a new comment, and reloads the page at
 * the same URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Controls_CommentbyItem : System.Web.UI.UserControl
{
    protected HiddenField HiddenItemId;
    protected LoginView LoginViewComment;
    protected Repeater RepCommentList;
    protected Label CurrentPage;
    protected LinkButton PreviewButton;
    protected LinkButton NextButton;
    protected Label PageCount;
    protected UpdatePanel UpdatePanel1;

    NorriTo.BLL.Comment comment = new NorriTo.BLL.Comment();
    NorriTo.BLL.Item item = new NorriTo.BLL.Item();
    NorriTo.BLL.Address address = new NorriTo.BLL.Address();
    NorriTo.BLL.ProfileHelper profileHelp = new NorriTo.BLL.ProfileHelper();
    /// <summary>
    /// Comment category used both for loading and for new comments; a host page must set it before
    /// Page_Load binds the list.
    /// </summary>
    public string commentType = "shop";
    public PagedDataSource pd = new PagedDataSource();
    /// <summary>
    /// Stays empty for anonymous visitors. For signed-in users it holds the account name, or the
    /// login name when that name is empty.
    /// </summary>
    public string userNickName = "";

    protected global::ProfileCommon Profile
    {
        get { return (global::ProfileCommon)Context.Profile; }
    }
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return (global::ASP.global_asax)(Context.ApplicationInstance);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            CommentDataBind();
        }
    }
    private void CommentDataBind()
    {
        if (this.Context.User.Identity.IsAuthenticated)
        {
            userNickName = string.IsNullOrEmpty(Profile.AccountInfo.Name) ? Profile.UserName : Profile.AccountInfo.Name;
        }
        int id = 0;
        if (HttpContext.Current.User.Identity.IsAuthenticated)
        {
            // The icon image exists only in the signed-in template of LoginViewComment, so it is
            // looked up only for authenticated users.
            Image img1 = LoginViewComment.FindControl("ImageMyIcon") as Image;
            img1.ImageUrl = Profile.AccountInfo.Image;
        }

        // A missing or non-numeric id ends binding silently, leaving both the list and
        // HiddenItemId unset.
        try
        {
            id = int.Parse(Request.QueryString["id"]);
        }
        catch { return; }
        // Kept in a hidden field so the upload handler, which runs on a postback, can read the
        // item id.
        this.HiddenItemId.Value = id.ToString();

        pd.DataSource = comment.GetCommentsByType(id, commentType);
        pd.AllowPaging = true;
        pd.PageSize = 5;
        // CurrentPage shows a 1-based number, so label text "2" gives index 1, which is comments 6
        // to 10.
        pd.CurrentPageIndex = int.Parse(CurrentPage.Text.Trim()) - 1;
        this.RepCommentList.DataSource = pd;
        this.RepCommentList.DataBind();
        PageCount.Text = pd.PageCount.ToString();

        if (pd.CurrentPageIndex <= 0)
            PreviewButton.Visible = false;
        else
            PreviewButton.Visible = true;

        // Next hides on the last page: for example, 12 comments give 3 pages, so at index 2, 2 + 1
        // >= 3 hides it.
        if (pd.CurrentPageIndex + 1 >= pd.PageCount)
            NextButton.Visible = false;
        else
            NextButton.Visible = true;
    }
    protected void RepCommentList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Image imageUserIcon = (Image)(e.Item.FindControl("ImageUserIcon"));
            Label labelUserName = (Label)(e.Item.FindControl("LabelCommentItemName"));
            NorriTo.Model.CommentInfo commentInfo = (NorriTo.Model.CommentInfo)(e.Item.DataItem);
            if (commentInfo != null)
            {
                NorriTo.Model.AccountInfo account = profileHelp.GetAccountInfo(commentInfo.Username);
                // Without account info the row keeps its markup defaults; otherwise the trimmed
                // account name is shown, or the login name when that name is blank.
                if (account != null)
                {
                    imageUserIcon.ImageUrl = account.Image;
                    if (!string.IsNullOrEmpty(account.Name.Trim()))
                    {
                        labelUserName.Text = account.Name.Trim();
                    }
                    else
                    {
                        labelUserName.Text = commentInfo.Username.Trim();
                    }
                }
            }
        }
    }
    protected void Button_upload_Click(object sender, EventArgs e)
    {
        if (comment == null)
            comment = new NorriTo.BLL.Comment();
        HiddenField hiddenScore = (HiddenField)(this.LoginViewComment.FindControl("Hidden_Comment_Score"));
        HiddenField hiddenShipTime = (HiddenField)(this.LoginViewComment.FindControl("Hidden_Comment_Time"));
        TextBox textbox = (TextBox)(this.LoginViewComment.FindControl("TextBox_Comment"));
        int itemId = -1;
        int score = 5;
        int shipTime = 5;
        string content = "";
        // Any parse failure returns without saving, as does a score outside 0 to 5.
        try
        {

            itemId = int.Parse(this.HiddenItemId.Value);
            score = int.Parse(hiddenScore.Value);
            if (score < 0 || score > 5)
                return;
            // The ship-time field holds an index into this table, so value 2 selects 50; an index
            // above 5 throws, and the catch below ends the handler.
            int[] shipTimes = new int[] { 0, 75, 50, 30, 15, 5 };
            shipTime = shipTimes[int.Parse(hiddenShipTime.Value)];
            content = NorriTo.Web.WebUtility.InputText(textbox.Text, 200);
        }
        catch
        {
            return;
        }
        NorriTo.Model.CommentInfo newComment = new NorriTo.Model.CommentInfo(-1,
            itemId, Profile.UserName, score, content, System.DateTime.Now, true,
            shipTime, commentType, 0, 0);
        comment.InsertComment(newComment);
        // Redirecting to the same URL reloads the page with a GET, so the new comment is listed
        // and a browser refresh does not post the form again.
        Response.Redirect(Request.Url.ToString());
    }
    /// <summary>
    /// Steps the shown page number down by one and rebinds; the button is hidden on the first page,
    /// so the index stays at 0 or above through normal clicks.
    /// </summary>
    protected void PreviewButton_Click(object sender, EventArgs e)
    {
        CurrentPage.Text = (int.Parse(CurrentPage.Text.Trim()) - 1).ToString();
        CommentDataBind();
    }
    /// <summary>
    /// Steps the shown page number up by one and rebinds; the button is hidden on the last page.
    /// </summary>
    protected void NextButton_Click(object sender, EventArgs e)
    {
        CurrentPage.Text = (int.Parse(CurrentPage.Text.Trim()) + 1).ToString();
        CommentDataBind();
    }
}
