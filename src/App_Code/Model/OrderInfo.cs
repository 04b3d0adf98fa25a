/*
 * Carries an order and its lines. The parameterless constructor starts with an empty Items list
 * for building a new order, while Order.Read uses the full constructor with the lines already
 * loaded.
 */
using System;
using System.Collections.Generic;

namespace NorriTo.Model
{
    /// <summary>
    /// 订单，每个订单属于一个商店
    /// </summary>
    public class OrderInfo
    {
        public OrderInfo()
        {
            // Items starts empty rather than null, so Order.Insert can loop over it even when no
            // lines were added.
            Items = new List<LineItemInfo>();
        }

        public OrderInfo(string userId, int shopId, DateTime date, string receiverName, int addressId, string address,
            decimal total, int shipTime, int status, string phone, List<LineItemInfo> items)
        {
            UserId = userId;
            ShopId = shopId;
            Date = date;
            ReceiverName = receiverName;
            AddressId = addressId;
            Address = address;
            Total = total;
            ShipTime = shipTime;
            Status = status;
            Phone = phone;
            Items = items;
        }

        public string UserId { get; set; }
        public int ShopId { get; set; }
        public DateTime Date { get; set; }
        public string ReceiverName { get; set; }
        public int AddressId { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Stored as given; Order.Insert does not recompute it from Items.
        /// </summary>
        public decimal Total { get; set; }
        public int ShipTime { get; set; }
        public int Status { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// Order.Insert writes these in list order, each with its own Line value.
        /// </summary>
        public List<LineItemInfo> Items { get; set; }
    }
}
