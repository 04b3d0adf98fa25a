/*
 * Reads and writes rows of the Comment table, where ItemId together with Type points either at a
 * shop or at an item. Average values come from SQL AVG and become 0 when there are no matching
 * rows. Comment lists are mapped by Read in the column order of the SELECT.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NorriTo.Model;

namespace NorriTo.BLL
{
    /// <summary>
    /// 商店与商品的评论，type 为 "shop" 或 "item"
    /// </summary>
    public class Comment
    {
        /// <summary>
        /// 平均评分，没有评论时为 0
        /// </summary>
        public float GetAvgScore(int id, string type)
        {
            object score = SqliteHelper.Scalar("SELECT AVG(Score) FROM Comment WHERE ItemId = @p0 AND Type = @p1", id, type);
            // AVG over no rows yields NULL, which arrives as DBNull. Testing for it first returns
            // 0 instead of letting Convert.ToSingle throw.
            return score is DBNull ? 0 : Convert.ToSingle(score);
        }

        /// <summary>
        /// 商店评论中的平均送达时间（分钟）
        /// </summary>
        public float GetShopShipTime(int shopId)
        {
            // Only rows with Type 'shop' count here, and the same NULL-to-0 rule as GetAvgScore
            // applies.
            object time = SqliteHelper.Scalar("SELECT AVG(ShipTime) FROM Comment WHERE ItemId = @p0 AND Type = 'shop'", shopId);
            return time is DBNull ? 0 : Convert.ToSingle(time);
        }

        public IList<CommentInfo> GetCommentsByType(int id, string type)
        {
            // Results are ordered by descending CommentId, so the newest comments come first.
            return SqliteHelper.Query("SELECT CommentId, ItemId, Username, Score, Content, Date, Enable, ShipTime, Type, Agree, Disagree " +
                "FROM Comment WHERE ItemId = @p0 AND Type = @p1 ORDER BY CommentId DESC", Read, id, type);
        }

        public void InsertComment(CommentInfo comment)
        {
            // CommentId is left out of the column list, so comment.Id is never written.
            SqliteHelper.Execute("INSERT INTO Comment (ItemId, Username, Score, Content, Date, Enable, ShipTime, Type, Agree, Disagree) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", comment.ItemId, comment.Username, comment.Score,
                comment.Content, comment.Date, comment.Enable, comment.ShipTime, comment.Type, comment.Agree, comment.Disagree);
        }

        private static CommentInfo Read(IDataRecord r)
        {
            // These ordinals follow the SELECT in GetCommentsByType; adding a column there needs a
            // matching change here and in the CommentInfo constructor.
            return new CommentInfo(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetInt32(3), r.GetString(4), r.GetDateTime(5),
                r.GetBoolean(6), r.GetInt32(7), r.GetString(8), r.GetInt32(9), r.GetInt32(10));
        }
    }
}
