/*
 * Empty module that only declares dependencies, so the shared domain, application-contract and
 * authorization modules load first.
 */
using Volo.Abp.Application;
using Volo.Abp.Authorization;
using Volo.Abp.Modularity;

namespace Zalvotia.Iov.RtkAccount;

[DependsOn(
    typeof(RtkAccountDomainSharedModule),
    typeof(AbpDddApplicationContractsModule),
    typeof(AbpAuthorizationModule)
    )]
public class RtkAccountApplicationContractsModule : AbpModule
{

}
