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
    public string commentType = "shop";
    public PagedDataSource pd = new PagedDataSource();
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
            Image img1 = LoginViewComment.FindControl("ImageMyIcon") as Image;
            img1.ImageUrl = Profile.AccountInfo.Image;
        }

        try
        {
            id = int.Parse(Request.QueryString["id"]);
        }
        catch { return; }
        this.HiddenItemId.Value = id.ToString();

        pd.DataSource = comment.GetCommentsByType(id, commentType);
        pd.AllowPaging = true;
        pd.PageSize = 5;
        pd.CurrentPageIndex = int.Parse(CurrentPage.Text.Trim()) - 1;
        this.RepCommentList.DataSource = pd;
        this.RepCommentList.DataBind();
        PageCount.Text = pd.PageCount.ToString();

        if (pd.CurrentPageIndex <= 0)
            PreviewButton.Visible = false;
        else
            PreviewButton.Visible = true;

        if (pd.CurrentPageIndex + 1 >= pd.PageCount)
            NextButton.Visible = false;
        else
            NextButton.Visible = true;
    }
    protected void RepCommentList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Image celder = (Image)(e.Item.FindControl("ImageUserIcon"));
            Label celder_name = (Label)(e.Item.FindControl("LabelCommentItemName"));
            NorriTo.Model.CommentInfo infoo = (NorriTo.Model.CommentInfo)(e.Item.DataItem);
            if (infoo != null)
            {
                NorriTo.Model.AccountInfo account = profileHelp.GetAccountInfo(infoo.Username);
                if (account != null)
                {
                    celder.ImageUrl = account.Image;
                    if (!string.IsNullOrEmpty(account.Name.Trim()))
                    {
                        celder_name.Text = account.Name.Trim();
                    }
                    else
                    {
                        celder_name.Text = infoo.Username.Trim();
                    }
                }
            }
        }
    }
    protected void Button_upload_Click(object sender, EventArgs e)
    {
        if (comment == null)
            comment = new NorriTo.BLL.Comment();
        HiddenField hide = (HiddenField)(this.LoginViewComment.FindControl("Hidden_Comment_Score"));
        HiddenField hide2 = (HiddenField)(this.LoginViewComment.FindControl("Hidden_Comment_Time"));
        TextBox textbox = (TextBox)(this.LoginViewComment.FindControl("TextBox_Comment"));
        int hideId = -1;
        int hid = 5;
        int hid2 = 5;
        string content = "";
        try
        {

            hideId = int.Parse(this.HiddenItemId.Value);
            hid = int.Parse(hide.Value.ToString());
            if (hid < 0 || hid > 5)
                return;
            int[] shipTime = new int[] { 0, 75, 50, 30, 15, 5 };
            hid2 = shipTime[int.Parse(hide2.Value.ToString())];
            content = NorriTo.Web.WebUtility.InputText(textbox.Text, 200);
        }
        catch
        {
            return;
        }
        NorriTo.Model.CommentInfo comd = new NorriTo.Model.CommentInfo(-1,
            hideId, Profile.UserName.ToString(), hid, content, System.DateTime.Now, true,
            hid2, commentType, 0, 0);
        comment.InsertComment(comd);
        Response.Redirect(Request.Url.ToString());
    }
    protected void PreviewButton_Click(object sender, EventArgs e)
    {
        CurrentPage.Text = (int.Parse(CurrentPage.Text.Trim()) - 1).ToString();
        CommentDataBind();
    }
    protected void NextButton_Click(object sender, EventArgs e)
    {
        CurrentPage.Text = (int.Parse(CurrentPage.Text.Trim()) + 1).ToString();
        CommentDataBind();
    }
}
