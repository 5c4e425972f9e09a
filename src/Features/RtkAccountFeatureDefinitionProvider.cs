/*
 * Registers the module's feature group and one on/off toggle, which the permission state checker
 * reads; it defaults to off, so the module's permissions stay disabled until the feature is turned
 * on.
 */
using Zalvotia.Iov.RtkAccount.Localization;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Zalvotia.Iov.RtkAccount.Features;

public class RtkAccountFeatureDefinitionProvider : FeatureDefinitionProvider
{
    public override void Define(IFeatureDefinitionContext context)
    {
        var group = context.AddGroup(RtkAccountFeatures.GroupName, L("RtkAccount"));

        group.AddFeature(
            RtkAccountFeatures.EnableModule,
            defaultValue: false.ToString(),
            displayName: L("Feature:EnableModule"),
            valueType: new ToggleStringValueType(),
            isAvailableToHost: true
        );
    }

    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<RtkAccountResource>(name);
    }
}
