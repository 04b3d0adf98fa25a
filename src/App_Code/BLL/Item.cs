/*
 * Loads items together with their shop's type name by joining Item, Shop and ShopType. Items can
 * be looked up by id, by shop or by a name fragment, and every row is mapped through Read.
 */
using System.Collections.Generic;
using System.Data;
using NorriTo.Model;

namespace NorriTo.BLL
{
    /// <summary>
    /// 商品
    /// </summary>
    public class Item
    {
        /// <summary>
        /// ShopId and Name are qualified with Item because Shop also has those columns. Column 7 is
        /// ShopType.Name, which Read puts into ItemInfo.ShopType.
        /// </summary>
        private const string Select = "SELECT ItemId, Item.ShopId, Item.Name, Item.Image, ListPrice, UnitPrice, Descn, ShopType.Name, Status, Hot " +
            "FROM Item JOIN Shop ON Shop.ShopId = Item.ShopId JOIN ShopType ON ShopType.ShopTypeId = Shop.ShopTypeId ";

        public ItemInfo GetItem(int itemId)
        {
            // Returns null when no row matches, because First yields default(T).
            return SqliteHelper.First(Select + "WHERE ItemId = @p0", Read, itemId);
        }

        public IList<ItemInfo> GetItemsByShop(int shopId)
        {
            return SqliteHelper.Query(Select + "WHERE Item.ShopId = @p0", Read, shopId);
        }

        public IList<ItemInfo> GetItemsByName(string keywords)
        {
            // The keywords are bound as a parameter and wrapped in % inside SQL. For example,
            // "tea" matches any item name containing "tea".
            return SqliteHelper.Query(Select + "WHERE Item.Name LIKE '%' || @p0 || '%'", Read, keywords);
        }

        private static ItemInfo Read(IDataRecord record)
        {
            return new ItemInfo
            {
                Id = record.GetInt32(0),
                ShopId = record.GetInt32(1),
                Name = record.GetString(2),
                Image = record.GetString(3),
                ListPrice = record.GetDecimal(4),
                UnitPrice = record.GetDecimal(5),
                Descn = record.GetString(6),
                ShopType = record.GetString(7),
                Status = record.GetBoolean(8),
                Hot = record.GetBoolean(9)
            };
        }
    }
}
