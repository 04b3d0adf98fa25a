/*
 * User control code-behind with an empty load handler, so nothing is bound from code.
 */
using System;
using System.Web;
using System.Web.UI;
using NorriTo.BLL;
using NorriTo.Model;
using System.Web.UI.WebControls;

public partial class Controls_HotelDetail : UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
    
    }
}
