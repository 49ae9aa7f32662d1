/*
 * Builds a user model that holds only the name of the current request's identity.
 */
using System.Web;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_User
    {
        /// <summary>
        /// 当前登录的管理员
        /// </summary>
        public M_UserInfo GetLogin()
        {
            return new M_UserInfo { UserName = HttpContext.Current.User.Identity.Name };
        }
    }
}
