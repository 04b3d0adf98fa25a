/*
 * Carries one Comment row. The constructor takes values in the order Comment.Read reads the
 * columns, and Comment.InsertComment writes every field except Id.
 */
using System;

namespace NorriTo.Model
{
    /// <summary>
    /// 评论，Type 为 "shop" 或 "item"，ItemId 为被评论的商店或商品
    /// </summary>
    public class CommentInfo
    {
        public CommentInfo(int id, int itemId, string username, int score, string content, DateTime date, bool enable,
            int shipTime, string type, int agree, int disagree)
        {
            Id = id;
            ItemId = itemId;
            Username = username;
            Score = score;
            Content = content;
            Date = date;
            Enable = enable;
            ShipTime = shipTime;
            Type = type;
            Agree = agree;
            Disagree = disagree;
        }

        public int Id { get; set; }
        public int ItemId { get; set; }
        public string Username { get; set; }
        public int Score { get; set; }
        public string Content { get; set; }
        public DateTime Date { get; set; }
        public bool Enable { get; set; }
        /// <summary>
        /// The delivery time in minutes; Comment.GetShopShipTime averages it over shop comments.
        /// </summary>
        public int ShipTime { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Agree and Disagree are stored counts, written and read back unchanged.
        /// </summary>
        public int Agree { get; set; }
        public int Disagree { get; set; }
    }
}
