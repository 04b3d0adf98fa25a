public partial class Controls_ItemDetail {
    protected global::System.Web.UI.WebControls.Image ItemImage;
    protected global::System.Web.UI.WebControls.Label LabelItemName;
    protected global::System.Web.UI.WebControls.Label LabelItemListPrice;
    protected global::System.Web.UI.WebControls.Label LabelItemUnitCost;
    protected global::System.Web.UI.WebControls.Label LabelItemDescn;
    protected global::System.Web.UI.WebControls.Button Button_Add_To_Favorite;

    /// <summary>
    /// Profile property.
    /// </summary>
    protected global::ProfileCommon Profile {
        get {
            return ((global::ProfileCommon)(this.Context.Profile));
        }
    }
}
