public partial class Controls_ShopList {
    protected global::System.Web.UI.WebControls.Panel PanelItemIsNull;
    protected global::System.Web.UI.WebControls.Repeater Rep_Shop_List;
}
