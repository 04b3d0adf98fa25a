/*
 * A typed base for the site's profile, exposing the cart, favourites and account details that the
 * profile provider persists.
 */
using System.Configuration;
using System.Web.Profile;
using NorriTo.BLL;
using NorriTo.Model;

namespace NorriTo.Web
{
    /// <summary>
    /// web.config 中 profile 的 inherits，ASP.NET 生成的 ProfileCommon 继承此类
    /// </summary>
    public class UserProfile : ProfileBase
    {
        /// <summary>
        /// This property is available to anonymous users as well.
        /// </summary>
        [SettingsAllowAnonymous(true), DefaultSettingValue("")]
        public Cart ShoppingCart
        {
            get { return (Cart)GetPropertyValue("ShoppingCart"); }
            set { SetPropertyValue("ShoppingCart", value); }
        }

        /// <summary>
        /// Like ShoppingCart, this property is available to anonymous users.
        /// </summary>
        [SettingsAllowAnonymous(true), DefaultSettingValue("")]
        public FavoriteList FavoriteList
        {
            get { return (FavoriteList)GetPropertyValue("FavoriteList"); }
            set { SetPropertyValue("FavoriteList", value); }
        }

        /// <summary>
        /// 未填写时为空的资料
        /// </summary>
        public AccountInfo AccountInfo
        {
            // When nothing is stored, a fresh all-empty AccountInfo is returned instead of null;
            // it is not saved until it is assigned.
            get { return (AccountInfo)GetPropertyValue("AccountInfo") ?? new AccountInfo("", "", true, 0, "", "", ""); }
            set { SetPropertyValue("AccountInfo", value); }
        }

        /// <summary>
        /// 登录用户的标识，即用户名
        /// </summary>
        public string UserId
        {
            get { return UserName; }
        }

        /// <summary>
        /// 控件就地修改购物车与收藏后调用 Save，重新设置它们才会被保存
        /// </summary>
        public override void Save()
        {
            // Reassigning marks both properties dirty; otherwise the provider's IsDirty check
            // would skip changes made in place and nothing would be written.
            SetPropertyValue("ShoppingCart", ShoppingCart);
            SetPropertyValue("FavoriteList", FavoriteList);
            base.Save();
        }
    }
}
