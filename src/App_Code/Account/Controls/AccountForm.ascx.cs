/*
 * Edits a user's account details and builds an account record from them. Setting accountInfo fills
 * the text boxes and sex buttons and stores the school id. Reading it builds a new AccountInfo
 * from the current form values, uploading a new icon when one was chosen. School choice is a
 * two-level cascade: on first render BindAddress fills the area list, preselects the stored
 * school's area and school, and shows the school name. Changing the area rebinds the school list,
 * and picking a school hides the selector and shows its name.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriTo.BLL;
using NorriTo.Model;

namespace NorriTo.Web
{
    public class Controls_AccountForm : System.Web.UI.UserControl
    {
        protected Image Image_UserIcon;
        protected FileUpload FileUploadUserIcon;
        protected Label Label1;
        protected TextBox TextBox_Name;
        protected Label Label2;
        protected RadioButton RadioButton_Sex_Male;
        protected RadioButton RadioButton_Sex_Female;
        protected Label Label3;
        protected TextBox TextBox_Phone;
        protected Button BindPhoneNumber;
        protected Label Label4;
        protected TextBox TextBox_Email;
        protected RegularExpressionValidator RequiredFieldValidator5;
        protected Label Label8;
        protected TextBox LabelSchool;
        protected Button ChangeSchoolButton;
        protected Panel mySchool;
        protected UpdatePanel UpdatePanel2;
        protected Label Label5;
        protected DropDownList DropList_Area;
        protected Label Label6;
        protected DropDownList DropList_School;
        protected Panel selectSchool;
        protected UpdatePanel UpdatePanel1;
        protected Label Label7;
        protected TextBox TextBox_Addr_Detail;

        /// <summary>
        /// Created on first use by whichever handler needs it, then reused for the rest of the
        /// request; as a plain field it starts null on every request.
        /// </summary>
        NorriTo.BLL.Address address;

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
        /// <summary>
        /// 维护控件时检查此属性
        /// </summary>
        public AccountInfo accountInfo
        {
            // Returns null when every field is blank and neither sex button is checked. Otherwise
            // each text value is cut to its field limit by InputText before it goes into the new
            // AccountInfo.
            get
            {
                //两次按保存之间没有刷新或跳转
                if (string.IsNullOrEmpty(this.TextBox_Email.Text) &&
                string.IsNullOrEmpty(this.TextBox_Name.Text) &&
                string.IsNullOrEmpty(this.TextBox_Phone.Text) &&
                string.IsNullOrEmpty(this.TextBox_Addr_Detail.Text) &&
                string.IsNullOrEmpty(this.DropList_School.SelectedValue) &&
                string.IsNullOrEmpty(this.Image_UserIcon.ImageUrl) &&
                !this.RadioButton_Sex_Female.Checked && !this.RadioButton_Sex_Male.Checked
                )
                {
                    return null;
                }
                string email = NorriTo.Web.WebUtility.InputText(this.TextBox_Email.Text, 50);
                string name = NorriTo.Web.WebUtility.InputText(this.TextBox_Name.Text, 50);
                // Sex is true only when the male button is checked, so a form with neither checked
                // yields false, which the setter turns back into the female button.
                bool sex = this.RadioButton_Sex_Male.Checked;
                // The selected school must parse as an integer; an empty school list gives an
                // empty SelectedValue, and int.Parse then throws unless the all-blank check above
                // already returned null.
                int addressId = int.Parse(NorriTo.Web.WebUtility.InputText(this.DropList_School.SelectedValue, 5));
                string address = NorriTo.Web.WebUtility.InputText(this.TextBox_Addr_Detail.Text, 100);
                string phone = NorriTo.Web.WebUtility.InputText(this.TextBox_Phone.Text, 20);
                string image = string.Empty;

                // Without a new upload, the icon URL already shown in Image_UserIcon is kept. With
                // one, UploadFile stores it under the folder from the UserImgUrl app setting, and
                // image takes whatever value UploadFile leaves in its ref parameter.
                if (!FileUploadUserIcon.HasFile)
                {
                    image = this.Image_UserIcon.ImageUrl;
                }
                else
                {
                    //已经上传文件
                    string uploadlocalpath = ConfigurationManager.AppSettings["UserImgUrl"].ToString();
                    string exceptionMsg = "";
                    if (!NorriTo.Web.WebUtility.UploadFile(ref this.FileUploadUserIcon, uploadlocalpath, ref image, ref exceptionMsg))
                    {
                        // A failed upload aborts the getter with the message UploadFile reported,
                        // so the caller gets an exception rather than an AccountInfo.
                        throw new Exception(exceptionMsg);
                    }
                }
                return new AccountInfo(email, name, sex, addressId, address, phone, image);
            }
            set
            {
                // A null value changes nothing, and only non-empty strings overwrite a box, so
                // blank fields in value leave the boxes' current text in place.
                if (value != null)
                {
                    if (!string.IsNullOrEmpty(value.AddressDetail))
                    {
                        this.TextBox_Addr_Detail.Text = value.AddressDetail;
                    }
                    if (!string.IsNullOrEmpty(value.Email))
                    {
                        this.TextBox_Email.Text = value.Email;
                    }
                    if (!string.IsNullOrEmpty(value.Name))
                    {
                        this.TextBox_Name.Text = value.Name;
                    }
                    if (!string.IsNullOrEmpty(value.Phone))
                    {
                        this.TextBox_Phone.Text = value.Phone;
                    }
                    if (!string.IsNullOrEmpty(value.Image))
                    {
                        this.Image_UserIcon.ImageUrl = value.Image;
                    }
                    if (value.Sex == true)
                    {
                        this.RadioButton_Sex_Male.Checked = true;
                    }
                    else
                    {
                        this.RadioButton_Sex_Female.Checked = true;
                    }
                    // Only the id is stored here; the school label and lists are filled from it
                    // later by BindAddress in PreRender, so it must be assigned before the first
                    // render.
                    schoolId = value.AddressId;
                }
            }
        }
        /// <summary>
        /// Binding waits until PreRender so the host page can assign accountInfo, and with it
        /// schoolId, during its own load first. On postbacks the lists are not rebound here.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindAddress();
            }
        }
        /// <summary>
        /// Cascade step: loads the schools of the chosen area, showing Name and using AddressId as
        /// each item's value. The area value must parse as an integer.
        /// </summary>
        protected void DropList_Area_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (address == null)
                address = new NorriTo.BLL.Address();
            int areaId = int.Parse(this.DropList_Area.SelectedValue);
            this.DropList_School.DataSource = address.GetSchools(areaId);
            this.DropList_School.DataTextField = "Name";
            this.DropList_School.DataValueField = "AddressId";
            this.DropList_School.DataBind();
        }
        /// <summary>
        /// Only reveals the area and school selector; the current school label stays until a school
        /// is picked.
        /// </summary>
        protected void ChangeSchoolButton_Click(object sender, EventArgs e)
        {
            this.selectSchool.Visible = true;
        }
        /// <summary>
        /// The chosen school stays selected in DropList_School, which is where the accountInfo
        /// getter reads it back.
        /// </summary>
        protected void DropList_School_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.selectSchool.Visible = false;
            ShowSchoolName(int.Parse(this.DropList_School.SelectedValue));
        }
        /// <summary>
        /// When GetAddress returns null for the id, the label and both panels are left as they
        /// were.
        /// </summary>
        private void ShowSchoolName(int schoolId)
        {
            if (address == null)
                address = new NorriTo.BLL.Address();
            NorriTo.Model.AddressInfo userSchool = address.GetAddress(schoolId);
            if (userSchool != null)
            {
                this.LabelSchool.Text = string.Format("{0}", userSchool.Name);
                mySchool.Visible = true;
                selectSchool.Visible = false;
            }
        }
        /// <summary>
        /// Order matters here. The area list must be bound before its SelectedValue is set, and the
        /// school list is then bound from whichever area ends up selected: the stored school's
        /// area, or else the list's first item. If GetAreas returns no rows, SelectedValue is empty
        /// and int.Parse throws.
        /// </summary>
        private void BindAddress()
        {
            if (address == null)
                address = new NorriTo.BLL.Address();

            ShowSchoolName(schoolId);
            this.DropList_Area.DataSource = address.GetAreas();
            this.DropList_Area.DataTextField = "Name";
            this.DropList_Area.DataValueField = "AddressId";
            this.DropList_Area.DataBind();
            NorriTo.Model.AddressInfo userSchool = address.GetAddress(schoolId);
            if (userSchool != null)
                this.DropList_Area.SelectedValue = userSchool.AreaId.ToString();
            int areaId = int.Parse(this.DropList_Area.SelectedValue);
            this.DropList_School.DataSource = address.GetSchools(areaId);
            this.DropList_School.DataTextField = "Name";
            this.DropList_School.DataValueField = "AddressId";
            this.DropList_School.DataBind();
            if (userSchool != null)
                this.DropList_School.SelectedValue = schoolId.ToString();
        }
        /// <summary>
        /// Set by the accountInfo setter and 0 when no account was assigned in this request.
        /// </summary>
        int schoolId;

        protected void BindPhoneNumber_Click(object sender, EventArgs e)
        {
            // Response.Redirect with one argument also ends the current response.
            Response.Redirect("~/Account/Bind.aspx");
        }
    }
}
