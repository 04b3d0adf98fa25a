/*
 * Holds the item ids a user has marked as favourites, kept in the profile. Add refuses duplicates,
 * so each id appears at most once.
 */
using System;
using System.Collections.Generic;

namespace NorriTo.BLL
{
    /// <summary>
    /// 收藏的商品，保存在 Profile.FavoriteList 中
    /// </summary>
    [Serializable]
    public class FavoriteList
    {
        private List<int> itemIds = new List<int>();

        public bool Has(int itemId)
        {
            return itemIds.Contains(itemId);
        }

        /// <summary>
        /// 已收藏时返回 false
        /// </summary>
        public bool Add(int itemId)
        {
            if (Has(itemId))
            {
                return false;
            }
            itemIds.Add(itemId);
            return true;
        }

        public void Remove(int itemId)
        {
            // Removing an id that is not in the list does nothing.
            itemIds.Remove(itemId);
        }
    }
}
