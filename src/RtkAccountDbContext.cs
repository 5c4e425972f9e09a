/*
 * Exposes a single table whose rows are RtkAccountManagementDto objects, so callers get tracked
 * entities back.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Iov.RtkAccount.Accounts.Dtos;

namespace Zalvotia.Iov.RtkAccount;

public class RtkAccountDbContext : DbContext
{
    public RtkAccountDbContext(DbContextOptions<RtkAccountDbContext> options) : base(options)
    {
    }

    public DbSet<RtkAccountManagementDto> RtkAccountManagements { get; set; }
}
