/*
 * A serializable set of a user's profile details, filled all at once by the constructor.
 * UserProfile stores it in the profile and builds an all-empty one when nothing is saved.
 */
using System;

namespace NorriTo.Model
{
    /// <summary>
    /// 用户资料，保存在 Profile 中
    /// </summary>
    [Serializable]
    public class AccountInfo
    {
        public AccountInfo(string email, string name, bool sex, int addressId, string addressDetail, string phone, string image)
        {
            Email = email;
            Name = name;
            Sex = sex;
            AddressId = addressId;
            AddressDetail = addressDetail;
            Phone = phone;
            Image = image;
        }

        public string Email { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// UserProfile's empty default sets this to true.
        /// </summary>
        public bool Sex { get; set; }
        public int AddressId { get; set; }
        public string AddressDetail { get; set; }
        public string Phone { get; set; }
        public string Image { get; set; }
    }
}
