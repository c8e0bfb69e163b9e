/*
 * Checks two shared RIS view components through the test app. The registration create modal is
 * fetched as a page. The services selector has no page of its own, so a startup filter maps a test
 * path to it. Each test seeds stub data with rooms, providers, performing physicians and discount
 * reasons, and grants one override permission. It also sets the maximum patient percentage to 80,
 * then looks for the script settings and select options in the returned HTML.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Melteria.Ris.Web.Tests;

public class ComponentTests
{
    /// <summary>
    /// The MRI Room id is passed to the selector as defaultRoomId. The test can then check that
    /// this room, not CT Room, is the preselected option and is named in the script settings.
    /// </summary>
    private const string MriRoom = "c0000000-0000-0000-0000-000000000002";

    /// <summary>
    /// The permissions given here decide the allowOverride flags the rendered scripts are checked
    /// for. The first test grants the patient percentage override and the second grants the service
    /// price override.
    /// </summary>
    private static object Stubs(params string[] permissions) => new
    {
        Users = new[] { TestApp.User(permissions) },
        Rooms = new[] { new { Id = "c0000000-0000-0000-0000-000000000001", Name = "CT Room" }, new { Id = MriRoom, Name = "MRI Room" } },
        Providers = new[] { new { Id = Guid.NewGuid(), Name = "Dr. Adams" } },
        PerformingPhysicians = new[] { new { Id = Guid.NewGuid(), Name = "Dr. Nurse" } },
        DiscountReasons = new[] { new { Id = Guid.NewGuid(), Name = "Staff discount" } },
    };

    /// <summary>
    /// Passed as settings to both apps. The create modal test expects this value back in the page
    /// as maxPatientPercentage: 80.
    /// </summary>
    private static readonly Dictionary<string, string> MaxPercentage = new() { ["Settings:Ris.MaxPatientPercentage"] = "80" };

    /// <summary>
    /// Answers /services-selector with the component, as a page's Component.InvokeAsync would render it.
    /// </summary>
    private class ServicesSelectorEndpoint : IStartupFilter
    {
        /// <summary>
        /// The branch is added before next(app) builds the app's own pipeline. Map does not go on
        /// to the main pipeline, so requests to /services-selector never reach the app's routing or
        /// middleware.
        /// </summary>
        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
        {
            app.Map("/services-selector", b => b.Run(async context =>
            {
                // The branch runs ahead of the app's authentication middleware, so the stub
                // sign-in is run by hand here. If authentication gives no principal, the existing
                // user is kept. Without this step the component would see an anonymous user, and
                // the permission-based allowOverrideServicePrice flag could not be true.
                context.User = (await context.AuthenticateAsync()).Principal ?? context.User;
                // Executes the component as a page would, with bare route data and action
                // descriptor, and passes the MRI room as defaultRoomId.
                await new ViewComponentResult { ViewComponentName = "RegistrationReservation.ServicesSelector", Arguments = new { defaultRoomId = Guid.Parse(MriRoom) } }
                    .ExecuteResultAsync(new ActionContext(context, new RouteData(), new ActionDescriptor()));
            }));
            // Called after the Map so every other path still reaches the app's own pipeline.
            next(app);
        };
    }

    [Fact]
    public async Task CreateModal_renders_the_notices_and_the_add_order_services_cards()
    {
        // Only the patient percentage permission is granted, so the modal is expected to allow
        // that override and refuse the service price override.
        var client = TestApp.Start(Stubs("Ris.Reservation.OverridePatientPercentage"), ReservationPagesTests.Ris(), settings: MaxPercentage);

        var html = await client.GetStringAsync(
            "/Ris/Registration/CreateModal?reservationsIds=70000000-0000-0000-0000-000000000001&checkInServicesIds=f0000000-0000-0000-0000-000000000001,f0000000-0000-0000-0000-000000000002");

        Assert.Contains("Provider Notices and Suspensions", html);
        Assert.Contains("\\u0022serviceName\\u0022:\\u0022CT Head\\u0022", html);
        Assert.Contains("\\u0022serviceName\\u0022:\\u0022Chest X-Ray\\u0022", html);
        Assert.Contains("allowOverrideServicePrice: false,", html);
        Assert.Contains("allowOverridePatientPercentage: true,", html);
        Assert.Contains("maxPatientPercentage: 80,", html);
        // HasOption needs a whole option element with exactly this text. Mentioning the discount
        // reason in other markup does not pass.
        Assert.True(MasterdataPagesTests.HasOption(html, "Staff discount"));
    }

    [Fact]
    public async Task ServicesSelector_renders_its_lists_and_the_default_room()
    {
        // Only stub data is passed. The startup filter is registered as a service so the host
        // applies it and exposes the component at /services-selector.
        var client = TestApp.Start(Stubs("Ris.Reservation.OverrideServicePrice"), settings: MaxPercentage,
            services: s => s.AddTransient<IStartupFilter, ServicesSelectorEndpoint>());

        var html = await client.GetStringAsync("/services-selector");

        Assert.Contains("<script src=\"/components/melteria.ris/RegistrationReservationSharedComponents/ServicesSelector/index.js\" defer></script>", html);
        Assert.Contains($"defaultRoomId: \"{MriRoom}\",", html);
        Assert.Contains("defaultRoomName: \"MRI Room\",", html);
        Assert.Contains("allowOverrideServicePrice: true,", html);
        // The default room must be the selected option. CT Room must still be listed, and without
        // the selected attribute.
        Assert.True(MasterdataPagesTests.HasOption(html, "MRI Room", selected: true) && MasterdataPagesTests.HasOption(html, "CT Room"));
        Assert.True(MasterdataPagesTests.HasOption(html, "Dr. Adams") && MasterdataPagesTests.HasOption(html, "Dr. Nurse"));
    }
}
