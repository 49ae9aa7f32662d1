namespace EvreTix.Model
{
    /// <summary>
    /// 登录的管理员
    /// </summary>
    public class M_UserInfo
    {
        public string UserName { get; set; }
    }
}
