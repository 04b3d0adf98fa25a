/*
 * Reads areas and schools through SqliteHelper and maps each row to AddressInfo, so an area and a
 * school share one model type. GetAddress is the only query here that also fills AreaId, which
 * lets a caller find a school's area.
 */
using System.Collections.Generic;
using System.Data;
using NorriTo.Model;

namespace NorriTo.BLL
{
    /// <summary>
    /// 区域与学校
    /// </summary>
    public class Address
    {
        public IList<AddressInfo> GetAreas()
        {
            return SqliteHelper.Query("SELECT AreaId, Name FROM Area ORDER BY AreaId", Read);
        }

        public IList<AddressInfo> GetSchools(int areaId)
        {
            return SqliteHelper.Query("SELECT SchoolId, Name FROM School WHERE AreaId = @p0 ORDER BY SchoolId", Read, areaId);
        }

        /// <summary>
        /// 学校
        /// </summary>
        public AddressInfo GetAddress(int id)
        {
            return SqliteHelper.First("SELECT SchoolId, Name, AreaId FROM School WHERE SchoolId = @p0",
                record => new AddressInfo { AddressId = record.GetInt32(0), Name = record.GetString(1), AreaId = record.GetInt32(2) }, id);
        }

        /// <summary>
        /// Row mapper shared by the two list queries. It reads only columns 0 and 1, so AreaId
        /// keeps its default of 0 on those rows.
        /// </summary>
        private static AddressInfo Read(IDataRecord record)
        {
            return new AddressInfo { AddressId = record.GetInt32(0), Name = record.GetString(1) };
        }
    }
}
