/*
 * Shared helpers that pages call to clean typed form text, store an uploaded image under a new
 * unique name, and read or write a named cookie. The class has no fields, so no call depends on an
 * earlier one.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.WebControls;

namespace NorriTo.Web
{
    /// <summary>
    /// 输入、上传与 Cookie 的公用方法
    /// </summary>
    public static class WebUtility
    {
        /// <summary>
        /// 去掉首尾空白与 HTML 标记，截到 maxLength 个字符
        /// </summary>
        public static string InputText(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            text = text.Trim();
            // The cut comes before tags are stripped. With maxLength 10, "<b>hi</b> there" is
            // first cut to "<b>hi</b> " and then becomes "hi ", so the result can be shorter than
            // maxLength. A tag cut in half, such as "<b", stays in, because the pattern needs a
            // closing ">".
            if (text.Length > maxLength)
            {
                text = text.Substring(0, maxLength);
            }
            return Regex.Replace(text, "<[^>]*>", string.Empty);
        }

        /// <summary>
        /// 把上传的图片存到 uploadPath（虚拟路径）下，imageUrl 为其地址，失败或不是图片时 message 为原因
        /// </summary>
        public static bool UploadFile(ref FileUpload fileUpload, string uploadPath, ref string imageUrl, ref string message)
        {
            string extension = Path.GetExtension(fileUpload.FileName).ToLowerInvariant();
            // Only the lowercased extension of the file name is checked, so ".PNG" passes. A name
            // without an extension gives an empty string and is refused.
            if (Array.IndexOf(new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" }, extension) < 0)
            {
                message = "只能上传图片（jpg、png、gif、bmp）";
                return false;
            }
            try
            {
                // A new Guid in "N" form names the file, so two uploads with the same name do not
                // overwrite each other. The checked extension is kept.
                string url = VirtualPathUtility.AppendTrailingSlash(uploadPath) + Guid.NewGuid().ToString("N") + extension;
                string path = HttpContext.Current.Server.MapPath(url);
                // Makes the upload folder when it is missing, so the first upload does not fail.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                fileUpload.SaveAs(path);
                // imageUrl is set only here. On any failure it keeps the caller's value, and
                // message carries the reason.
                imageUrl = url;
                return true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }

        public static string GetCookies(HttpContext context, string name)
        {
            HttpCookie cookie = context.Request.Cookies[name];
            return cookie == null ? null : cookie.Value;
        }

        public static void SetCookies(HttpContext context, string name, string value, int days)
        {
            HttpCookie cookie = new HttpCookie(name, value);
            // Expiry is counted from local time. A days value of 0 or less gives a date that is
            // already past.
            cookie.Expires = DateTime.Now.AddDays(days);
            context.Response.Cookies.Add(cookie);
        }
    }
}
