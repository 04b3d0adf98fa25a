namespace ASP
{
    /// <summary>
    /// 控件的 ApplicationInstance 属性所用的类型；站点没有 Global.asax，由此给出
    /// </summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
