/*
 * A serializable cart line that Cart builds from an item and keeps in the profile.
 */
using System;

namespace NorriTo.Model
{
    /// <summary>
    /// 购物车中的一项
    /// </summary>
    [Serializable]
    public class CartItemInfo
    {
        public int ItemId { get; set; }
        public int ShopId { get; set; }
        public string Name { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Copied from the item's UnitPrice when the line was first added.
        /// </summary>
        public decimal UnitCost { get; set; }
    }
}
