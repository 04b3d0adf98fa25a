/*
 * Queries shops by id, area, served school, type and name, building each query from a shared
 * SELECT plus reusable subquery filters. Read maps each row and runs one more query for the shop's
 * school ids, so every returned ShopInfo has Schools filled in.
 */
using System.Collections.Generic;
using System.Data;
using NorriTo.Model;

namespace NorriTo.BLL
{
    /// <summary>
    /// 商店，按区域、服务的学校与类型查询
    /// </summary>
    public class Shop
    {
        /// <summary>
        /// Read depends on this column order.
        /// </summary>
        private const string Select = "SELECT ShopId, ShopTypeId, Name, Enable, Description, Address, Phone, Image, Notice FROM Shop ";
        private const string InArea = "ShopId IN (SELECT ShopId FROM ShopSchool JOIN School USING (SchoolId) WHERE AreaId = @p0)";
        private const string InSchool = "ShopId IN (SELECT ShopId FROM ShopSchool WHERE SchoolId = @p0)";

        public ShopInfo GetShop(int shopId)
        {
            return SqliteHelper.First(Select + "WHERE ShopId = @p0", Read, shopId);
        }

        public IList<ShopInfo> GetShopsByArea(int areaId)
        {
            return SqliteHelper.Query(Select + "WHERE " + InArea, Read, areaId);
        }

        public IList<ShopInfo> GetShopsByAreaAndType(int areaId, int typeId)
        {
            // Example: areaId 3 and typeId 2 bind @p0=3 inside the subquery and @p1=2 to
            // ShopTypeId.
            return SqliteHelper.Query(Select + "WHERE " + InArea + " AND ShopTypeId = @p1", Read, areaId, typeId);
        }

        public IList<ShopInfo> GetShopByType(int typeId)
        {
            return SqliteHelper.Query(Select + "WHERE ShopTypeId = @p0", Read, typeId);
        }

        public IList<ShopInfo> GetShopByServiceArea(int schoolId)
        {
            return SqliteHelper.Query(Select + "WHERE " + InSchool, Read, schoolId);
        }

        public IList<ShopInfo> GetShopByServiceAreaAndType(int schoolId, int typeId)
        {
            return SqliteHelper.Query(Select + "WHERE " + InSchool + " AND ShopTypeId = @p1", Read, schoolId, typeId);
        }

        public IList<ShopInfo> GetShopsByName(string keywords)
        {
            // A substring match on the bound keywords, the same pattern Item.GetItemsByName uses.
            return SqliteHelper.Query(Select + "WHERE Name LIKE '%' || @p0 || '%'", Read, keywords);
        }

        private static ShopInfo Read(IDataRecord record)
        {
            // The id is kept in a local so it can be bound to the nested ShopSchool query below.
            int shopId = record.GetInt32(0);
            return new ShopInfo
            {
                ShopId = shopId,
                ShopTypeId = record.GetInt32(1),
                Name = record.GetString(2),
                Enable = record.GetBoolean(3),
                Description = record.GetString(4),
                Address = record.GetString(5),
                Phone = record.GetString(6),
                Image = record.GetString(7),
                Notice = record.GetString(8),
                Schools = SqliteHelper.Query("SELECT SchoolId FROM ShopSchool WHERE ShopId = @p0", r => r.GetInt32(0), shopId)
            };
        }
    }
}
