// Stand-in for the parts of ABP's web layer (Volo.Abp.AspNetCore.Mvc.*, Volo.Abp.Settings, Volo.Abp.Users,
// Volo.Abp.Ddd.Application.Contracts) that the RIS pages call; ABP serves only Volo.Abp.Core here.
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Users;

namespace Volo.Abp.AspNetCore.Mvc.UI.RazorPages
{
    public abstract class AbpPageModel : PageModel
    {
        private IAbpLazyServiceProvider _lazyServiceProvider;
        private IStringLocalizer _localizer;

        public IAbpLazyServiceProvider LazyServiceProvider =>
            _lazyServiceProvider ??= new AbpLazyServiceProvider(HttpContext.RequestServices);

        protected Type LocalizationResourceType { get; set; }

        protected IStringLocalizer L =>
            _localizer ??= LazyServiceProvider.LazyGetRequiredService<IStringLocalizerFactory>().Create(LocalizationResourceType);

        protected ICurrentUser CurrentUser => LazyServiceProvider.LazyGetRequiredService<ICurrentUser>();

        protected IAuthorizationService AuthorizationService => LazyServiceProvider.LazyGetRequiredService<IAuthorizationService>();
    }
}

namespace Volo.Abp.AspNetCore.Mvc
{
    /// <summary>
    /// Adds nothing to ViewComponent in this stub, whereas ABP's AbpViewComponent also gives
    /// derived components a lazy service provider.
    /// </summary>
    public abstract class AbpViewComponent : ViewComponent
    {
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bundling.TagHelpers
{
    /// <summary>
    /// Writes a plain script tag; bundling and minification are not rebuilt.
    /// </summary>
    [HtmlTargetElement("abp-script", TagStructure = TagStructure.NormalOrSelfClosing)]
    public class AbpScriptTagHelper : TagHelper
    {
        public string Src { get; set; }

        public bool Defer { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "script";
            output.TagMode = TagMode.StartTagAndEndTag;
            output.Attributes.SetAttribute("src", Src);
            if (Defer)
            {
                output.Attributes.Add(new TagHelperAttribute("defer"));
            }
        }
    }

    /// <summary>
    /// No content security policy is set here, so a script needs no nonce.
    /// </summary>
    public class ScriptNonceTagHelper : TagHelper
    {
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared.Bundling
{
    public static class StandardBundles
    {
        public static class Styles
        {
            public const string Global = "Global";
        }
    }
}

namespace Volo.Abp.Settings
{
    public interface ISettingProvider
    {
        Task<string> GetOrNullAsync(string name);
    }

    /// <summary>
    /// Reads a setting from the configuration section "Settings"; an empty value counts as unset.
    /// </summary>
    public class ConfigurationSettingProvider : ISettingProvider
    {
        private readonly IConfiguration _configuration;

        public ConfigurationSettingProvider(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Only configuration is read here; ABP's setting provider also falls back through
        /// definition defaults and stored global, tenant and user values.
        /// </summary>
        public Task<string> GetOrNullAsync(string name)
        {
            var value = _configuration.GetSection("Settings")[name];
            return Task.FromResult(string.IsNullOrEmpty(value) ? null : value);
        }
    }
}

namespace Volo.Abp.Users
{
    public interface ICurrentUser
    {
        Guid? Id { get; }
    }

    public class CurrentUser : ICurrentUser
    {
        private readonly IHttpContextAccessor _httpContextAccessor;

        public CurrentUser(IHttpContextAccessor httpContextAccessor)
        {
            _httpContextAccessor = httpContextAccessor;
        }

        public Guid? Id => Guid.TryParse(_httpContextAccessor.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier), out var id)
            ? id
            : null;
    }
}

namespace Volo.Abp.Application.Dtos
{
    /// <summary>
    /// Holds only the items; ABP's PagedResultDto also carries a TotalCount, passed to its
    /// constructor with them.
    /// </summary>
    public class PagedResultDto<T>
    {
        public IReadOnlyList<T> Items { get; }

        public PagedResultDto(IReadOnlyList<T> items)
        {
            Items = items;
        }
    }
}

namespace Microsoft.AspNetCore.Authorization
{
    public static class AbpAuthorizationServiceExtensions
    {
        /// <summary>
        /// Checks the named policy against the user of the current request.
        /// </summary>
        public static async Task<bool> IsGrantedAsync(this IAuthorizationService authorizationService, string policyName)
        {
            var user = new HttpContextAccessor().HttpContext?.User ?? new ClaimsPrincipal();
            return (await authorizationService.AuthorizeAsync(user, policyName)).Succeeded;
        }
    }
}
