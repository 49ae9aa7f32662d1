/*
 * Sends a request that is not authenticated to the forms login URL, passing its raw URL encoded as
 * ReturnUrl, and ends the response.
 */
using System.Web;
using System.Web.Security;

namespace EvreTix.BLL
{
    public class B_Admin
    {
        /// <summary>
        /// 管理员未登录则转到登录页 (web.config 中 forms 的 loginUrl)，并结束本页
        /// </summary>
        public void CheckIsLogin()
        {
            HttpRequest request = HttpContext.Current.Request;
            if (!request.IsAuthenticated)
            {
                HttpContext.Current.Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(request.RawUrl), true);
            }
        }
    }
}
