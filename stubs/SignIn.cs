// Stand-in for the auth server and ABP's permission system: signs in the user named by the setting
// "SignIn:UserName" from the stubs' data file, and grants each permission that user holds.
using System.Linq;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Melteria.Stubs;

public class StubSignInHandler : AuthenticationHandler<AuthenticationSchemeOptions>
{
    public const string SchemeName = "StubSignIn";
    public const string PermissionClaimType = "Permission";

    private readonly IConfiguration _configuration;
    private readonly StubDataStore _store;

    public StubSignInHandler(
        IOptionsMonitor<AuthenticationSchemeOptions> options,
        ILoggerFactory logger,
        UrlEncoder encoder,
        IConfiguration configuration,
        StubDataStore store)
        : base(options, logger, encoder)
    {
        _configuration = configuration;
        _store = store;
    }

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        var userName = _configuration["SignIn:UserName"];
        var user = _store.Read().Users.FirstOrDefault(u => !string.IsNullOrEmpty(userName) && u.UserName == userName);
        if (user == null)
        {
            return Task.FromResult(AuthenticateResult.NoResult());
        }

        var claims = user.Permissions.Select(p => new Claim(PermissionClaimType, p)).Prepend(new Claim(ClaimTypes.Name, user.UserName))
            .Prepend(new Claim(ClaimTypes.NameIdentifier, user.Id.ToString()));
        var principal = new ClaimsPrincipal(new ClaimsIdentity(claims, SchemeName));
        return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(principal, SchemeName)));
    }
}

/// <summary>
/// Every policy name that is not configured otherwise is a permission name.
/// </summary>
public class PermissionPolicyProvider : DefaultAuthorizationPolicyProvider
{
    public PermissionPolicyProvider(IOptions<AuthorizationOptions> options)
        : base(options)
    {
    }

    /// <summary>
    /// The DefaultAuthorizationPolicyProvider base returns null for a policy name not added to
    /// AuthorizationOptions. This override instead builds a policy that needs a Permission claim
    /// equal to that name, so any unknown policy name is treated as a permission.
    /// </summary>
    public override async Task<AuthorizationPolicy> GetPolicyAsync(string policyName)
    {
        return await base.GetPolicyAsync(policyName)
            ?? new AuthorizationPolicyBuilder().RequireClaim(StubSignInHandler.PermissionClaimType, policyName).Build();
    }
}
