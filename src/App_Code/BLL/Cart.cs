/*
 * Keeps a shopper's cart as a serializable list of CartItemInfo, with at most one entry per item
 * id, stored in the user's profile. Add looks the item up through Item only when it is not already
 * in the cart. The other operations find entries by item id. Total sums unit cost times quantity
 * over all entries.
 */
using System;
using System.Collections.Generic;
using NorriTo.Model;

namespace NorriTo.BLL
{
    /// <summary>
    /// 购物车，保存在 Profile.ShoppingCart 中
    /// </summary>
    [Serializable]
    public class Cart
    {
        private List<CartItemInfo> cartItems = new List<CartItemInfo>();

        public ICollection<CartItemInfo> CartItems
        {
            get { return cartItems; }
        }

        public decimal Total
        {
            get
            {
                decimal total = 0;
                foreach (CartItemInfo cartItem in cartItems)
                {
                    // Example: entries at 3.50 x 2 and 1.00 x 3 give a total of 10.00.
                    total += cartItem.UnitCost * cartItem.Quantity;
                }
                return total;
            }
        }

        public void Add(int itemId, int quantity)
        {
            // An existing entry only gains quantity; its name and unit cost keep the values
            // captured when it was first added.
            CartItemInfo cartItem = Find(itemId);
            if (cartItem != null)
            {
                cartItem.Quantity += quantity;
                return;
            }
            ItemInfo item = new Item().GetItem(itemId);
            // An unknown item id leaves the cart unchanged.
            if (item != null)
            {
                cartItems.Add(new CartItemInfo { ItemId = item.Id, ShopId = item.ShopId, Name = item.Name, Quantity = quantity, UnitCost = item.UnitPrice });
            }
        }

        public void Reduce(int itemId)
        {
            CartItemInfo cartItem = Find(itemId);
            // Reduce lowers the quantity by one and removes the entry once it reaches zero or
            // less. For example, a quantity of 1 becomes 0 and the entry is dropped.
            if (cartItem != null && --cartItem.Quantity <= 0)
            {
                cartItems.Remove(cartItem);
            }
        }

        public void SetQuantity(int itemId, int quantity)
        {
            CartItemInfo cartItem = Find(itemId);
            if (cartItem != null)
            {
                // The quantity is stored as given; unlike Reduce, this does not remove the entry
                // at zero.
                cartItem.Quantity = quantity;
            }
        }

        public void Remove(int itemId)
        {
            cartItems.RemoveAll(cartItem => cartItem.ItemId == itemId);
        }

        public void Clear()
        {
            cartItems.Clear();
        }

        private CartItemInfo Find(int itemId)
        {
            return cartItems.Find(cartItem => cartItem.ItemId == itemId);
        }
    }
}
