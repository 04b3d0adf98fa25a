namespace NorriTo.BLL
{
    /// <summary>
    /// 商品类型（控件只声明了这个类型的字段）
    /// </summary>
    public class ItemType
    {
    }
}
