/*
 * Start gives every test its own application instance. It serializes the stub and RIS data to JSON
 * files in a fresh temp folder, points configuration at those files, names the signed-in user and
 * returns a client for that host. User builds a stub user whose UserName matches Start's default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Melteria.Ris.Web.Tests;

/// <summary>
/// Starts the application with its own data files and settings, signed in as the user named.
/// </summary>
public static class TestApp
{
    public static HttpClient Start(object stubs, object ris = null, string userName = "user", Dictionary<string, string> settings = null,
        Action<IServiceCollection> services = null)
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        // The three fixed keys are set after the caller's settings are copied, so they overwrite
        // any entries with the same names.
        var values = new Dictionary<string, string>(settings ?? new())
        {
            ["Stubs:DataFile"] = Write(folder, "stubs.json", stubs),
            ["Ris:DataFile"] = Write(folder, "ris.json", ris ?? new { }),
            ["SignIn:UserName"] = userName,
        };
        // Redirects are not followed, so tests see 401 and 403 responses directly.
        return new WebApplicationFactory<Program>()
            .WithWebHostBuilder(b => b.ConfigureAppConfiguration((_, c) => c.AddInMemoryCollection(values)).ConfigureServices(services ?? (_ => { })))
            .CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
    }

    public static object User(params string[] permissions) =>
        new { Id = "11111111-1111-1111-1111-111111111111", UserName = "user", Permissions = permissions };

    private static string Write(string folder, string name, object data)
    {
        var path = Path.Combine(folder, name);
        File.WriteAllText(path, JsonSerializer.Serialize(data));
        return path;
    }
}
