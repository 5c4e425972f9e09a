/*
 * Serves create, read, list, update and delete of RTK account records over HTTP by working
 * directly on the DbContext, whose entity type is the same DTO returned to callers. Every public
 * action first passes a permission name to CheckPolicyAsync, so an ungranted call throws before
 * the database is touched. Lookups by id go through FindAsync, which throws
 * EntityNotFoundException on a miss, and Program turns these two exceptions into 403 and 404.
 */
using System.Linq.Dynamic.Core;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Zalvotia.Iov.RtkAccount.Accounts.Dtos;
using Zalvotia.Iov.RtkAccount.Permissions;

namespace Zalvotia.Iov.RtkAccount.Accounts;

[ApiController]
[Route("api/" + RtkAccountRemoteServiceConsts.RemoteServiceName + "/rtk-account-management")]
public class RtkAccountManagementAppService : IRtkAccountManagementAppService, ITransientDependency
{
    private readonly RtkAccountDbContext _dbContext;

    private readonly IPermissionChecker _permissionChecker;

    public RtkAccountManagementAppService(RtkAccountDbContext dbContext, IPermissionChecker permissionChecker)
    {
        _dbContext = dbContext;
        _permissionChecker = permissionChecker;
    }

    [HttpGet("{id}")]
    public async Task<RtkAccountManagementDto> GetAsync(Guid id)
    {
        await CheckPolicyAsync(RtkAccountPermissions.RtkAccountManagement.Default);
        return await FindAsync(id);
    }

    [HttpGet]
    public async Task<PagedResultDto<RtkAccountManagementDto>> GetListAsync([FromQuery] PagedAndSortedResultRequestDto input)
    {
        await CheckPolicyAsync(RtkAccountPermissions.RtkAccountManagement.Default);
        // System.Linq.Dynamic.Core parses Sorting as property names with an optional direction,
        // e.g. "Account desc"; empty or whitespace falls back to Account ascending.
        var query = _dbContext.RtkAccountManagements.OrderBy(string.IsNullOrWhiteSpace(input.Sorting) ? nameof(RtkAccountManagementDto.Account) : input.Sorting);
        // TotalCount counts the whole sorted query before Skip and Take: with 2 rows, SkipCount 1
        // and MaxResultCount 1, TotalCount is 2 and Items holds only the second row.
        return new PagedResultDto<RtkAccountManagementDto>
        {
            TotalCount = await query.CountAsync(),
            Items = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync()
        };
    }

    [HttpPost]
    public async Task<RtkAccountManagementDto> CreateAsync(CreateUpdateRtkAccountManagementDto input)
    {
        await CheckPolicyAsync(RtkAccountPermissions.RtkAccountManagement.Create);
        // Add tracks a blank entity as Added; SetValues then copies each input property whose name
        // matches an entity property, and SaveChangesAsync inserts it.
        var entry = _dbContext.RtkAccountManagements.Add(new RtkAccountManagementDto());
        entry.CurrentValues.SetValues(input);
        await _dbContext.SaveChangesAsync();
        return entry.Entity;
    }

    [HttpPut("{id}")]
    public async Task<RtkAccountManagementDto> UpdateAsync(Guid id, CreateUpdateRtkAccountManagementDto input)
    {
        await CheckPolicyAsync(RtkAccountPermissions.RtkAccountManagement.Update);
        var account = await FindAsync(id);
        // SetValues overwrites every matching property, nulls included, so a field left out of the
        // input is cleared, not kept.
        _dbContext.Entry(account).CurrentValues.SetValues(input);
        await _dbContext.SaveChangesAsync();
        return account;
    }

    [HttpDelete("{id}")]
    public async Task DeleteAsync(Guid id)
    {
        await CheckPolicyAsync(RtkAccountPermissions.RtkAccountManagement.Delete);
        _dbContext.RtkAccountManagements.Remove(await FindAsync(id));
        await _dbContext.SaveChangesAsync();
    }

    [HttpGet("by-device-no/{deviceNo}")]
    public async Task<RtkAccountManagementDto> GetByDeviceNoAsync(string deviceNo)
    {
        await CheckPolicyAsync(RtkAccountPermissions.RtkAccountManagement.Default);
        // With no ordering, a device number held by several rows yields whichever row the database
        // returns first.
        return await _dbContext.RtkAccountManagements.FirstOrDefaultAsync(x => x.DeviceNo == deviceNo)
            ?? throw new EntityNotFoundException(typeof(RtkAccountManagementDto), deviceNo);
    }

    private async Task<RtkAccountManagementDto> FindAsync(Guid id)
    {
        // DbSet.FindAsync looks among entities this context already tracks before querying, and
        // gives null on a miss.
        return await _dbContext.RtkAccountManagements.FindAsync(id)
            ?? throw new EntityNotFoundException(typeof(RtkAccountManagementDto), id);
    }

    private async Task CheckPolicyAsync(string name)
    {
        if (!await _permissionChecker.IsGrantedAsync(name))
        {
            throw new AbpAuthorizationException("Not granted: " + name);
        }
    }
}
