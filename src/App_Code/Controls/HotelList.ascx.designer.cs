public partial class Controls_HotelList {
    protected global::System.Web.UI.WebControls.Repeater RepItemList;
}
