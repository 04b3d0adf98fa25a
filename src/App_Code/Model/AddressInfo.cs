namespace NorriTo.Model
{
    /// <summary>
    /// 地址：区域或区域中的学校
    /// </summary>
    public class AddressInfo
    {
        /// <summary>
        /// Areas and schools share this type, and only a school's AreaId points at another entry.
        /// </summary>
        public int AddressId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 学校所在的区域
        /// </summary>
        public int AreaId { get; set; }
    }
}
