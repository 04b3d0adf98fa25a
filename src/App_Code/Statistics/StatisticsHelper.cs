/*
 * Counts a shop's orders whose OrderDate is on or after a start date. The start date is midnight
 * today, the first of the current month, or DateTime.MinValue for all time.
 */
using System;
using NorriTo.BLL;

namespace NorriTo.Statistics
{
    /// <summary>
    /// 按商店统计订单数
    /// </summary>
    public static class StatisticsHelper
    {
        public static int GetOrderCountTodayByShopId(int shopId)
        {
            return GetOrderCountSince(shopId, DateTime.Today);
        }

        public static int GetOrderCountAtThisMonthByShopId(int shopId)
        {
            // Example: on the 17th, AddDays(1 - 17) moves back 16 days to the 1st at midnight.
            return GetOrderCountSince(shopId, DateTime.Today.AddDays(1 - DateTime.Today.Day));
        }

        public static int GetOrderCountByShopId(int shopId)
        {
            return GetOrderCountSince(shopId, DateTime.MinValue);
        }

        private static int GetOrderCountSince(int shopId, DateTime date)
        {
            // COUNT(*) always returns one row, so the scalar result is never null here.
            return Convert.ToInt32(SqliteHelper.Scalar("SELECT COUNT(*) FROM Orders WHERE ShopId = @p0 AND OrderDate >= @p1", shopId, date));
        }
    }
}
