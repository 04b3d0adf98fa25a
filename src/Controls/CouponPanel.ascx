<%@ Control Language="C#" Inherits="Controls_CouponPanel" %>
<div class="coupon"><asp:Image ID="IMG_Coupon" runat="server" AlternateText="优惠券" /></div>
