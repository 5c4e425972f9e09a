/*
 * Permission state checker that enables a permission only when the named feature is enabled,
 * resolving the feature checker from the context's service provider on each call.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;
using Volo.Abp.Threading;

namespace Zalvotia.Iov.RtkAccount.Permissions;

public class RtkAccountSimpleStateChecker : ISimpleStateChecker<PermissionDefinition>
{
    private readonly string _featureName;

    public RtkAccountSimpleStateChecker(string featureName)
    {
        _featureName = featureName;
    }

    public async Task<bool> IsEnabledAsync(SimpleStateCheckerContext<PermissionDefinition> context)
    {
        // GetRequiredService throws if no IFeatureChecker is registered instead of returning null.
        return await context.ServiceProvider.GetRequiredService<IFeatureChecker>().IsEnabledAsync(_featureName);
    }
}
