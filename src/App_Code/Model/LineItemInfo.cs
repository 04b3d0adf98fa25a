/*
 * Carries one order line. Order.Insert writes each line, and Order.Read rebuilds them sorted by
 * Line.
 */
namespace NorriTo.Model
{
    /// <summary>
    /// 订单中的一行
    /// </summary>
    public class LineItemInfo
    {
        public LineItemInfo(int line, int itemId, string name, int quantity, decimal unitPrice)
        {
            Line = line;
            ItemId = itemId;
            Name = name;
            Quantity = quantity;
            UnitPrice = unitPrice;
        }

        /// <summary>
        /// Stored with each line and used to sort the lines when an order is read back.
        /// </summary>
        public int Line { get; set; }
        public int ItemId { get; set; }
        public string Name { get; set; }
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
