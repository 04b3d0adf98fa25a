/*
 * Implements an ASP.NET profile provider that keeps each profile property as one row in the
 * Profile table, keyed by user name and property name. Each value is serialized to XML with
 * DataContractSerializer. GetPropertyValues reads one row per requested property and leaves the
 * default in place when no row is stored. SetPropertyValues writes only changed, non-null values
 * using INSERT OR REPLACE. The listing and deleting operations are not supported and throw.
 */
using System;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization;
using System.Web.Profile;
using NorriTo.BLL;

namespace NorriTo.Web
{
    /// <summary>
    /// 把 Profile 的属性以 XML 存到站点 SQLite 数据库的 Profile 表中；
    /// 不用 BinaryFormatter，因为它记下的 App_Code 程序集名每次编译都会变
    /// </summary>
    public class NorriToProfileProvider : ProfileProvider
    {
        /// <summary>
        /// Required by the base class; nothing in this provider reads it, and rows are not scoped
        /// by application.
        /// </summary>
        public override string ApplicationName { get; set; }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                // One query per property. The as byte[] cast turns a missing row into null, so
                // that property keeps its default value.
                byte[] data = SqliteHelper.Scalar("SELECT Value FROM Profile WHERE UserName = @p0 AND Name = @p1", context["UserName"], property.Name) as byte[];
                if (data != null)
                {
                    // Deserializes with the declared property type, the same type
                    // SetPropertyValues used when writing the value.
                    value.PropertyValue = new DataContractSerializer(property.PropertyType).ReadObject(new MemoryStream(data));
                    // Marks the loaded value as clean so it is not written back unless it changes.
                    value.IsDirty = false;
                }
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            foreach (SettingsPropertyValue value in collection)
            {
                // Skips values that are unchanged or null; a null value leaves any existing row
                // untouched.
                if (!value.IsDirty || value.PropertyValue == null)
                {
                    continue;
                }
                MemoryStream stream = new MemoryStream();
                new DataContractSerializer(value.Property.PropertyType).WriteObject(stream, value.PropertyValue);
                // In SQLite, INSERT OR REPLACE replaces an existing row that conflicts with a
                // uniqueness constraint; without a conflict it adds a new row.
                SqliteHelper.Execute("INSERT OR REPLACE INTO Profile (UserName, Name, Value) VALUES (@p0, @p1, @p2)", context["UserName"], value.Name, stream.ToArray());
            }
        }

        /// <summary>
        /// These administration operations throw NotSupportedException, so profiles cannot be
        /// listed, counted or deleted through this provider.
        /// </summary>
        public override int DeleteInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate) { throw new NotSupportedException(); }
        public override int DeleteProfiles(string[] usernames) { throw new NotSupportedException(); }
        public override int DeleteProfiles(ProfileInfoCollection profiles) { throw new NotSupportedException(); }
        public override ProfileInfoCollection FindInactiveProfilesByUserName(ProfileAuthenticationOption authenticationOption, string usernameToMatch, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override ProfileInfoCollection FindProfilesByUserName(ProfileAuthenticationOption authenticationOption, string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override ProfileInfoCollection GetAllInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override ProfileInfoCollection GetAllProfiles(ProfileAuthenticationOption authenticationOption, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate) { throw new NotSupportedException(); }
    }
}
