/*
 * Loads another user's stored AccountInfo by creating that user's profile as authenticated and
 * reading the property from it.
 */
using System.Web.Profile;
using NorriTo.Model;
using NorriTo.Web;

namespace NorriTo.BLL
{
    /// <summary>
    /// 读取其他用户的 Profile
    /// </summary>
    public class ProfileHelper
    {
        public AccountInfo GetAccountInfo(string username)
        {
            return ((UserProfile)ProfileBase.Create(username, true)).AccountInfo;
        }
    }
}
