/*
 * Carries one item row as mapped by Item.Read, including the type name of its shop.
 */
namespace NorriTo.Model
{
    /// <summary>
    /// 商品，ShopType 为所属商店类型的名称，Status 为是否在售
    /// </summary>
    public class ItemInfo
    {
        public int Id { get; set; }
        public int ShopId { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public decimal ListPrice { get; set; }
        /// <summary>
        /// Cart copies UnitPrice, not ListPrice, into CartItemInfo.UnitCost.
        /// </summary>
        public decimal UnitPrice { get; set; }
        public string Descn { get; set; }
        public string ShopType { get; set; }
        public bool Status { get; set; }
        public bool Hot { get; set; }
    }
}
