// Stand-in for the ABP packages not served here. Features come from configuration "Features:<name>", else
// their default; there is no sign-in: the caller holds every enabled permission.
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.SimpleStateChecking;
using Volo.Abp.Validation.StringValues;

namespace Volo.Abp.Application
{
    public class AbpDddApplicationContractsModule : AbpModule
    {
    }
}

namespace Volo.Abp.Application.Dtos
{
    /// <summary>
    /// This stub holds only Id, while ABP's FullAuditedEntityDto also carries creation,
    /// modification and deletion audit properties.
    /// </summary>
    public class FullAuditedEntityDto<TKey>
    {
        public TKey Id { get; set; }
    }

    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }

        /// <summary>
        /// This stub never validates these values, unlike ABP, which range-checks SkipCount and
        /// MaxResultCount (the latter capped at 1000 by default).
        /// </summary>
        public int MaxResultCount { get; set; } = 10;

        public string Sorting { get; set; }
    }

    public class PagedResultDto<T>
    {
        public long TotalCount { get; set; }

        public IReadOnlyList<T> Items { get; set; }
    }
}

namespace Volo.Abp.Application.Services
{
    public interface ICrudAppService<TGetOutputDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    {
        Task<TGetOutputDto> GetAsync(TKey id);

        Task<Dtos.PagedResultDto<TGetOutputDto>> GetListAsync(TGetListInput input);

        Task<TGetOutputDto> CreateAsync(TCreateInput input);

        Task<TGetOutputDto> UpdateAsync(TKey id, TUpdateInput input);

        Task DeleteAsync(TKey id);
    }
}

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationModule : AbpModule
    {
    }

    public class AbpAuthorizationException : AbpException
    {
        public AbpAuthorizationException(string message) : base(message)
        {
        }
    }
}

namespace Volo.Abp.Authorization.Permissions
{
    [ExposeServices(typeof(PermissionDefinitionProvider))]
    public abstract class PermissionDefinitionProvider : ITransientDependency
    {
        public abstract void Define(IPermissionDefinitionContext context);
    }

    public interface IPermissionDefinitionContext
    {
        PermissionGroupDefinition AddGroup(string name, LocalizableString displayName);
    }

    public class PermissionGroupDefinition
    {
        internal Dictionary<string, PermissionDefinition> Definitions;

        public PermissionDefinition AddPermission(string name, LocalizableString displayName)
        {
            // A repeated name silently replaces the earlier definition here, while ABP rejects
            // duplicate permission names.
            return Definitions[name] = new PermissionDefinition { Definitions = Definitions };
        }
    }

    public class PermissionDefinition : PermissionGroupDefinition, IHasSimpleStateCheckers<PermissionDefinition>
    {
        public List<ISimpleStateChecker<PermissionDefinition>> StateCheckers { get; } = new();

        public PermissionDefinition AddChild(string name, LocalizableString displayName)
        {
            // The child goes into the same flat dictionary with no link to its parent, unlike ABP,
            // which adds it to the parent's Children.
            return AddPermission(name, displayName);
        }
    }

    public interface IPermissionChecker
    {
        Task<bool> IsGrantedAsync(string name);
    }

    public class PermissionChecker : IPermissionChecker, IPermissionDefinitionContext, ISingletonDependency
    {
        private readonly Dictionary<string, PermissionDefinition> _definitions = new();

        private readonly ISimpleStateCheckerManager<PermissionDefinition> _stateCheckerManager;

        public PermissionChecker(IEnumerable<PermissionDefinitionProvider> providers, ISimpleStateCheckerManager<PermissionDefinition> stateCheckerManager)
        {
            _stateCheckerManager = stateCheckerManager;
            foreach (var provider in providers)
            {
                provider.Define(this);
            }
        }

        public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName)
        {
            return new PermissionGroupDefinition { Definitions = _definitions };
        }

        public async Task<bool> IsGrantedAsync(string name)
        {
            return _definitions.TryGetValue(name, out var permission) && await _stateCheckerManager.IsEnabledAsync(permission);
        }
    }
}

namespace Volo.Abp.Features
{
    [ExposeServices(typeof(FeatureDefinitionProvider))]
    public abstract class FeatureDefinitionProvider : ITransientDependency
    {
        public abstract void Define(IFeatureDefinitionContext context);
    }

    public interface IFeatureDefinitionContext
    {
        FeatureGroupDefinition AddGroup(string name, LocalizableString displayName);
    }

    public class FeatureGroupDefinition
    {
        internal Dictionary<string, string> DefaultValues;

        public void AddFeature(string name, string defaultValue, LocalizableString displayName, ToggleStringValueType valueType, bool isAvailableToHost)
        {
            DefaultValues[name] = defaultValue;
        }
    }

    public interface IFeatureChecker
    {
        Task<bool> IsEnabledAsync(string name);
    }

    public class FeatureChecker : IFeatureChecker, IFeatureDefinitionContext, ISingletonDependency
    {
        private readonly Dictionary<string, string> _defaultValues = new();

        private readonly IConfiguration _configuration;

        public FeatureChecker(IEnumerable<FeatureDefinitionProvider> providers, IConfiguration configuration)
        {
            _configuration = configuration;
            foreach (var provider in providers)
            {
                provider.Define(this);
            }
        }

        public FeatureGroupDefinition AddGroup(string name, LocalizableString displayName)
        {
            return new FeatureGroupDefinition { DefaultValues = _defaultValues };
        }

        public Task<bool> IsEnabledAsync(string name)
        {
            return Task.FromResult(bool.Parse(_configuration["Features:" + name] ?? _defaultValues[name]));
        }
    }
}

namespace Volo.Abp.Domain.Entities
{
    public class EntityNotFoundException : AbpException
    {
        public EntityNotFoundException(Type entityType, object id) : base(entityType.Name + " " + id)
        {
        }
    }
}

namespace Volo.Abp.Localization
{
    public class LocalizableString
    {
        public static LocalizableString Create<TResource>(string name)
        {
            // This stub ignores the resource and name, while ABP's LocalizableString keeps both
            // for later lookup.
            return new LocalizableString();
        }
    }
}

namespace Volo.Abp.Validation.StringValues
{
    public class ToggleStringValueType
    {
    }
}
