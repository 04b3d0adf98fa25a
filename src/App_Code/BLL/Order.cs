/*
 * Stores orders with their line items and reads them back for a user. Insert writes the order row,
 * takes its new id from last_insert_rowid on the same connection, and then writes each line under
 * that id inside a transaction. Reading runs one extra query per order to attach its lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using NorriTo.Model;

namespace NorriTo.BLL
{
    /// <summary>
    /// 订单及其订单项
    /// </summary>
    public class Order
    {
        /// <summary>
        /// 保存订单，返回订单号，失败时返回 0
        /// </summary>
        public int Insert(OrderInfo order)
        {
            // Any exception, from opening the connection through committing, is caught and
            // reported as 0, so callers must check for 0.
            try
            {
                using (DbConnection connection = SqliteHelper.Open())
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    SqliteHelper.Command(connection, "INSERT INTO Orders (UserId, ShopId, OrderDate, ReceiverName, AddressId, Address, Total, ShipTime, Status, Phone) " +
                        "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", order.UserId, order.ShopId, order.Date, order.ReceiverName,
                        order.AddressId, order.Address, order.Total, order.ShipTime, order.Status, order.Phone).ExecuteNonQuery();
                    // last_insert_rowid belongs to the connection, so it has to run on this
                    // connection right after the Orders insert to get this order's id.
                    int orderId = Convert.ToInt32(SqliteHelper.Command(connection, "SELECT last_insert_rowid()").ExecuteScalar());
                    foreach (LineItemInfo line in order.Items)
                    {
                        SqliteHelper.Command(connection, "INSERT INTO LineItem (OrderId, Line, ItemId, Name, Quantity, UnitPrice) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                            orderId, line.Line, line.ItemId, line.Name, line.Quantity, line.UnitPrice).ExecuteNonQuery();
                    }
                    // Commit is reached only after every insert has succeeded; an exception before
                    // it skips the commit and returns 0.
                    transaction.Commit();
                    return orderId;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 用户的订单及其订单项，新的在前
        /// </summary>
        public IList<OrderInfo> GetOrdersByUser(string userId)
        {
            // Results are ordered by descending OrderId, so the newest orders come first.
            return SqliteHelper.Query("SELECT OrderId, UserId, ShopId, OrderDate, ReceiverName, AddressId, Address, Total, ShipTime, Status, Phone " +
                "FROM Orders WHERE UserId = @p0 ORDER BY OrderId DESC", Read, userId);
        }

        private static OrderInfo Read(IDataRecord r)
        {
            // Each order row triggers a separate query for its lines, sorted by Line, keyed by the
            // OrderId in column 0.
            List<LineItemInfo> items = new List<LineItemInfo>(SqliteHelper.Query("SELECT Line, ItemId, Name, Quantity, UnitPrice FROM LineItem WHERE OrderId = @p0 ORDER BY Line",
                l => new LineItemInfo(l.GetInt32(0), l.GetInt32(1), l.GetString(2), l.GetInt32(3), l.GetDecimal(4)), r.GetInt32(0)));
            // OrderId is used only to fetch the lines; OrderInfo has no id property, so the id is
            // not kept on the result.
            return new OrderInfo(r.GetString(1), r.GetInt32(2), r.GetDateTime(3), r.GetString(4), r.GetInt32(5), r.GetString(6),
                r.GetDecimal(7), r.GetInt32(8), r.GetInt32(9), r.GetString(10), items);
        }
    }
}
