namespace NorriTo {
    public partial class Controls_RoomList {
        protected global::System.Web.UI.WebControls.Repeater RepItemList;
    }
}
