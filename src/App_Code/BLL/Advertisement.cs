/*
 * Reads shop advertisements from the Advertisement table joined with Shop, filtered either by a
 * single shop or by a shop type. Each row is mapped to an AdvertisementInfo through Read.
 */
using System.Collections.Generic;
using System.Data;
using NorriTo.Model;

namespace NorriTo.BLL
{
    /// <summary>
    /// 商店的广告
    /// </summary>
    public class Advertisement
    {
        /// <summary>
        /// Read depends on this column order: ShopTypeId, Image, Priority. The string ends with a
        /// space because callers append their WHERE clause straight after it.
        /// </summary>
        private const string Select = "SELECT ShopTypeId, Advertisement.Image, Priority FROM Advertisement JOIN Shop USING (ShopId) ";

        /// <summary>
        /// 商店的至多 count 条广告，按 Priority 或随机排序
        /// </summary>
        public IList<AdvertisementInfo> GetAdvertisementsByShop(int shopId, int count, bool random)
        {
            // With random set, ORDER BY uses SQLite's random(), so a shop with more than count ads
            // may return a different subset on each call.
            return SqliteHelper.Query(Select + "WHERE ShopId = @p0 ORDER BY " + (random ? "random()" : "Priority") + " LIMIT @p1", Read, shopId, count);
        }

        /// <summary>
        /// 某类商店的至多 count 条广告，按 Priority 排序
        /// </summary>
        public IList<AdvertisementInfo> GetAdvertisementsByShopType(int shopTypeId, int count)
        {
            return SqliteHelper.Query(Select + "WHERE ShopTypeId = @p0 ORDER BY Priority LIMIT @p1", Read, shopTypeId, count);
        }

        private static AdvertisementInfo Read(IDataRecord record)
        {
            // The ordinals match the Select constant: 0 is ShopTypeId, 1 is Image, 2 is Priority.
            return new AdvertisementInfo { ShopTypeId = record.GetInt32(0), Image = record.GetString(1), Priority = record.GetInt32(2) };
        }
    }
}
