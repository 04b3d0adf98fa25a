/*
 * Carries one shop row as mapped by Shop.Read.
 */
using System.Collections.Generic;

namespace NorriTo.Model
{
    /// <summary>
    /// 商店，Schools 为其服务的学校
    /// </summary>
    public class ShopInfo
    {
        public int ShopId { get; set; }
        public int ShopTypeId { get; set; }
        public string Name { get; set; }
        public bool Enable { get; set; }
        public string Description { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Image { get; set; }
        public string Notice { get; set; }
        /// <summary>
        /// Filled by Shop.Read from ShopSchool with the ids of the schools the shop serves; the
        /// list is empty when there are none.
        /// </summary>
        public IList<int> Schools { get; set; }
    }
}
