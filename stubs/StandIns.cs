// Registers every stand-in of this folder: localization, settings, current user, sign-in and permissions.
using Melteria.Stubs;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Localization;
using Volo.Abp.Settings;
using Volo.Abp.Users;

namespace Microsoft.Extensions.DependencyInjection;

public static class StandInServiceCollectionExtensions
{
    public static IServiceCollection AddStandIns(this IServiceCollection services)
    {
        services.AddHttpContextAccessor();
        services.AddSingleton<IStringLocalizerFactory, JsonStringLocalizerFactory>();
        services.AddLocalization();
        services.AddSingleton<StubDataStore>();
        services.AddSingleton<ISettingProvider, ConfigurationSettingProvider>();
        services.AddTransient<ICurrentUser, CurrentUser>();
        services.AddSingleton<IAuthorizationPolicyProvider, PermissionPolicyProvider>();
        services.AddAuthentication(StubSignInHandler.SchemeName)
            .AddScheme<Microsoft.AspNetCore.Authentication.AuthenticationSchemeOptions, StubSignInHandler>(StubSignInHandler.SchemeName, null);
        return services;
    }
}
