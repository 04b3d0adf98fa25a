/*
 * Shows a coupon image, copying CouponUrl into the image control on load when it is non-empty;
 * otherwise the image keeps its markup URL.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class Controls_CouponPanel : UserControl
{
    private string couponUrl;

    public string CouponUrl
    {
        get { return couponUrl; }
        set { couponUrl = value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(CouponUrl))
        {
            IMG_Coupon.ImageUrl = CouponUrl;
        }
    }
}
