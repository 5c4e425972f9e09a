/*
 * Permission name constants; nesting builds dotted names, so Create becomes
 * "RtkAccount.RtkAccountManagement.Create".
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Iov.RtkAccount.Permissions;

public class RtkAccountPermissions
{
    public const string GroupName = "RtkAccount";

    public class RtkAccountManagement
    {
        public const string Default = GroupName + ".RtkAccountManagement";
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";
    }

    /// <summary>
    /// The recursive search includes the nested class's constants as well as GroupName.
    /// </summary>
    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(RtkAccountPermissions));
    }
}
