namespace EvreTix.BLL
{
    /// <summary>
    /// 客户需求：本模块的页面只创建它，不调用它的成员
    /// </summary>
    public class B_ClientRequire
    {
    }
}
