/*
 * Holds the feature name constants; EnableModule expands to "Iov.RtkAccount.EnableModule".
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Iov.RtkAccount.Features;

public class RtkAccountFeatures
{
    public const string GroupName = "Iov.RtkAccount";
    
    public const string EnableModule = GroupName + ".EnableModule"; 
    
    /// <summary>
    /// Returns every public constant, including GroupName.
    /// </summary>
    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(RtkAccountFeatures));
    }
}
