/*
 * Carries one advertisement row as read by Advertisement.Read: shop type, image and priority.
 */
namespace NorriTo.Model
{
    /// <summary>
    /// 商店的广告，Priority 越小越靠前
    /// </summary>
    public class AdvertisementInfo
    {
        public int ShopTypeId { get; set; }
        public string Image { get; set; }
        public int Priority { get; set; }
    }
}
