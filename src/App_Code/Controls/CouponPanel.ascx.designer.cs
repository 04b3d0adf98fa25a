public partial class Controls_CouponPanel {
    protected global::System.Web.UI.WebControls.Image IMG_Coupon;
}
