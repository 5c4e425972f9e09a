/*
 * Service contract for RTK accounts: standard paged and sorted CRUD over RtkAccountManagementDto
 * keyed by Guid, plus one extra lookup.
 */
using Zalvotia.Iov.RtkAccount.Accounts.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Iov.RtkAccount.Accounts
{
    public interface IRtkAccountManagementAppService :
        ICrudAppService<RtkAccountManagementDto, Guid, PagedAndSortedResultRequestDto ,CreateUpdateRtkAccountManagementDto, CreateUpdateRtkAccountManagementDto>
    {
        /// <summary>
        /// Looks up the account bound to a device number.
        /// </summary>
        Task<RtkAccountManagementDto> GetByDeviceNoAsync(string deviceNo);
    }
}
