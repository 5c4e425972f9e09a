/*
 * Runs the whole app in memory against a fresh SQLite file and drives the account API over HTTP.
 * It checks that access is refused before the module feature is enabled. It then creates two
 * accounts, reads a sorted page, updates one account and looks it up by its new device number.
 * Finally it deletes that account and confirms it is gone.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;
using Xunit;
using Zalvotia.Iov.RtkAccount.Accounts.Dtos;

namespace Zalvotia.Iov.RtkAccount.Tests;

public class RtkAccountManagementAppServiceTests
{
    /// <summary>
    /// This must match the controller's route, whose middle segment comes from
    /// RtkAccountRemoteServiceConsts.RemoteServiceName.
    /// </summary>
    private const string Url = "/api/IovRtkAccount/rtk-account-management/";

    [Fact]
    public async Task Accounts_are_refused_until_the_feature_is_on_then_managed()
    {
        using var factory = new WebApplicationFactory<Program>()
            .WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:Default", "Data Source=" + Path.GetTempFileName()));
        var client = factory.CreateClient();
        Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync(Url + "by-device-no/D1")).StatusCode);

        // The checker reads IConfiguration on every call, so this in-memory change takes effect
        // without restarting the host.
        factory.Services.GetRequiredService<IConfiguration>()["Features:Iov.RtkAccount.EnableModule"] = "true";
        (await client.PostAsJsonAsync(Url, new CreateUpdateRtkAccountManagementDto { Account = "a", DeviceNo = "D1" })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync(Url, new CreateUpdateRtkAccountManagementDto { Account = "b", DeviceNo = "D2" })).EnsureSuccessStatusCode();
        // Sorted by Account descending the rows are b then a; skipping 1 and taking 1 leaves only
        // a, while TotalCount still counts both.
        var page = await client.GetFromJsonAsync<PagedResultDto<RtkAccountManagementDto>>(Url + "?sorting=Account desc&skipCount=1&maxResultCount=1");
        Assert.Equal(2, page.TotalCount);
        Assert.Equal("a", Assert.Single(page.Items).Account);

        var id = page.Items[0].Id;
        (await client.PutAsJsonAsync(Url + id, new CreateUpdateRtkAccountManagementDto { DeviceNo = "D3" })).EnsureSuccessStatusCode();
        Assert.Equal(id, (await client.GetFromJsonAsync<RtkAccountManagementDto>(Url + "by-device-no/D3")).Id);

        (await client.DeleteAsync(Url + id)).EnsureSuccessStatusCode();
        // After the delete, FindAsync throws EntityNotFoundException, which Program maps to 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(Url + id)).StatusCode);
    }
}
