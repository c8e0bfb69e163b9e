// Registers every stand-in of this folder: localization, settings, current user, sign-in, permissions and
// the other services of the system.
using AbpExt.BranchAuthority.Abstractions;
using Melteria.Masterdata.Branch;
using Melteria.Masterdata.DiscountReason;
using Melteria.Masterdata.LocalUser;
using Melteria.Masterdata.Modality;
using Melteria.Masterdata.PerformingPhysician;
using Melteria.Masterdata.Provider;
using Melteria.Masterdata.RefundReason;
using Melteria.Masterdata.Room;
using Melteria.Masterdata.Service;
using Melteria.Stubs;
using Melteria.UserManagement.Patient;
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
        services.AddTransient<StubMasterdataService>();
        services.AddTransient<IBranchAppService>(sp => sp.GetRequiredService<StubMasterdataService>());
        services.AddTransient<IRoomAppService>(sp => sp.GetRequiredService<StubMasterdataService>());
        services.AddTransient<IModalityAppService>(sp => sp.GetRequiredService<StubMasterdataService>());
        services.AddTransient<IProviderAppService>(sp => sp.GetRequiredService<StubMasterdataService>());
        services.AddTransient<IServiceServiceAppService>(sp => sp.GetRequiredService<StubMasterdataService>());
        services.AddTransient<IRefundReasonAppService>(sp => sp.GetRequiredService<StubMasterdataService>());
        services.AddTransient<ILocalUserLookupAppService>(sp => sp.GetRequiredService<StubMasterdataService>());
        services.AddTransient<IDiscountReasonAppService>(sp => sp.GetRequiredService<StubMasterdataService>());
        services.AddTransient<IPerformingPhysicianAppService>(sp => sp.GetRequiredService<StubMasterdataService>());
        services.AddTransient<IPatientAppService, StubPatientAppService>();
        services.AddTransient<StubBranchAuthority>();
        services.AddTransient<ICurrentAuthorityBranch>(sp => sp.GetRequiredService<StubBranchAuthority>());
        services.AddTransient<IBranchAuthorityStore>(sp => sp.GetRequiredService<StubBranchAuthority>());
        return services;
    }
}
