/*
 * Wraps a repeater so a parent can hand it rows; assigning DataSource binds at once, so no
 * separate DataBind call is needed.
 */
using System;

namespace NorriTo
{
    public partial class Controls_RoomList : System.Web.UI.UserControl
    {
        public object DataSource
        {
            get
            {
                return RepItemList.DataSource;
            }
            set
            {
                RepItemList.DataSource = value;
                RepItemList.DataBind();
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
