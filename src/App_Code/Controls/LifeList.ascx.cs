/*
 * Wraps a repeater so that a host page supplies the rows through DataSource; nothing is loaded in
 * Page_Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using NorriTo.Model;
using NorriTo.BLL;


public class Controls_LifeList : System.Web.UI.UserControl
{
    protected global::System.Web.UI.WebControls.Repeater RepItemList;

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

    }

    /// <summary>
    /// Assigning binds immediately, while reading returns the repeater's current data source.
    /// </summary>
    public object DataSource
    {
        get { return RepItemList.DataSource; }
        set { RepItemList.DataSource = value; RepItemList.DataBind(); }
    }
}
