/*
 * Builds and runs the web host. It registers the SQLite DbContext and the ABP module graph, then
 * creates the schema and maps thrown exceptions to HTTP status codes before serving the
 * controllers.
 */
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Zalvotia.Iov.RtkAccount;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddDbContext<RtkAccountDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("Default")));
var application = await builder.Services.AddApplicationAsync<RtkAccountApplicationContractsModule>();
builder.Services.AddControllers();
builder.Services.AddProblemDetails();

var app = builder.Build();
await application.InitializeAsync(app.Services);
using (var scope = app.Services.CreateScope())
{
    // EnsureCreated builds the schema from the model only when the database is missing; a scope is
    // needed because the DbContext is scoped.
    scope.ServiceProvider.GetRequiredService<RtkAccountDbContext>().Database.EnsureCreated();
}

app.UseExceptionHandler(new ExceptionHandlerOptions
{
    StatusCodeSelector = exception => exception switch
    {
        AbpAuthorizationException => 403,
        EntityNotFoundException => 404,
        _ => 500
    }
});
app.MapControllers();
app.Run();
