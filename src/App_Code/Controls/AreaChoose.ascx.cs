/*
 * Lets a visitor pick a school grouped by area and shows the school currently chosen. On the first
 * load the outer repeater is bound to all areas. Each area row's ItemDataBound handler then binds
 * a nested repeater to that area's schools. The chosen school id lives in a "schoolId" cookie: the
 * command handler writes it and reloads the same URL, and every Page_Load reads it back, falling
 * back to 1, to look up and display the school's name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriTo.BLL;
using NorriTo.Model;
using NorriTo.Web;

namespace NorriTo
{
    public class Controls_AreaChoose : System.Web.UI.UserControl
    {
        protected global::System.Web.UI.WebControls.Repeater RepAreaList;
        protected global::System.Web.UI.WebControls.Label School;

        /// <summary>
        /// Profile property.
        /// </summary>
        protected global::ProfileCommon Profile {
            get {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }

        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // School id used when no cookie is present; an empty cookie value also keeps this
            // default.
            int schoolId = 1;
            // Areas are queried only on the first load; on postbacks the repeaters are rebuilt
            // from view state instead of being re-queried.
            if (!IsPostBack)
            {
                AreaDataBind();
            }

            Address address = new Address();
            string schoolCookies = WebUtility.GetCookies(Context, "schoolId");
            if (!string.IsNullOrEmpty(schoolCookies))
            {
                schoolId = int.Parse(schoolCookies);
            }
            string school = string.Empty;
            // When no address matches the id, School shows an empty string instead of a name.
            NorriTo.Model.AddressInfo schoolInfo = address.GetAddress(schoolId);
            if (schoolInfo != null)
            {
                school = schoolInfo.Name;
            }
            this.School.Text = school;
        }
        /// <summary>
        /// Created lazily and shared by the area binding and the per-row school binding within one
        /// request.
        /// </summary>
        private Address address;
        private void AreaDataBind()
        {
            if (address == null)
            {
                address = new Address();
            }
            RepAreaList.DataSource = address.GetAreas();
            RepAreaList.DataBind();
        }
        /// <summary>
        /// Runs for every row of the area repeater, including header and footer rows, which the
        /// item-type check skips; each data row carries an AddressInfo whose AddressId keys the
        /// school lookup for that row.
        /// </summary>
        protected void RepSchoolList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (address == null)
            {
                address = new Address();
            }
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Repeater schoolSwitchRepeater = e.Item.FindControl("RepSchoolList") as Repeater;

                NorriTo.Model.AddressInfo addressInfo = (NorriTo.Model.AddressInfo)e.Item.DataItem;
                int areaId = addressInfo.AddressId;

                schoolSwitchRepeater.DataSource = address.GetSchools(areaId);
                schoolSwitchRepeater.DataBind();
            }
        }
        protected void ButtonSwitchSchool_Command(object sender, CommandEventArgs e)
        {
            // An empty command argument leaves both the cookie and the page unchanged.
            if (string.IsNullOrEmpty(e.CommandArgument.ToString()))
            {
                return;
            }
            string schoolId = e.CommandArgument.ToString();
            WebUtility.SetCookies(Context, "schoolId", schoolId, 7);
            // Page_Load ran before this handler and showed the old school, so redirecting to the
            // current URL starts a fresh request in which Page_Load reads the new cookie and shows
            // the new name.
            Response.Redirect(Request.Url.ToString());
        }
    }
}
