/*
 * Declares the RtkAccount permission group: a management permission with create, update and delete
 * children. The same state checker is attached to all four, so when the EnableModule feature is
 * off for the current context, the whole tree is disabled and not just the parent.
 */
using Zalvotia.Iov.RtkAccount.Features;
using Zalvotia.Iov.RtkAccount.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;

namespace Zalvotia.Iov.RtkAccount.Permissions;

public class RtkAccountPermissionDefinitionProvider : PermissionDefinitionProvider
{
    public override void Define(IPermissionDefinitionContext context)
    {
        // One instance can be shared because it holds only the feature name.
        var checker = new RtkAccountSimpleStateChecker(RtkAccountFeatures.EnableModule);
        
        var myGroup = context.AddGroup(RtkAccountPermissions.GroupName, L("Permission:RtkAccount"));

        var management = myGroup.AddPermission(RtkAccountPermissions.RtkAccountManagement.Default, L("Permission:RtkAccountManagement"));
        management.StateCheckers.Add(checker);

        var create = management.AddChild(RtkAccountPermissions.RtkAccountManagement.Create, L("Permission:Create"));
        create.StateCheckers.Add(checker);

        var update = management.AddChild(RtkAccountPermissions.RtkAccountManagement.Update, L("Permission:Update"));
        update.StateCheckers.Add(checker);

        var delete = management.AddChild(RtkAccountPermissions.RtkAccountManagement.Delete, L("Permission:Delete"));
        delete.StateCheckers.Add(checker);
    }

    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<RtkAccountResource>(name);
    }
}
