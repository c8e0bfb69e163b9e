// Stand-in for the other services of the system (masterdata, user management, the auth server): their
// records, read from the JSON file named by the setting "Stubs:DataFile". No file means no records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Microsoft.Extensions.Configuration;

namespace Melteria.Stubs;

public class StubData
{
    public List<StubUser> Users { get; set; } = new();
}

public class StubUser
{
    public Guid Id { get; set; }
    public string UserName { get; set; }
    public List<string> Permissions { get; set; } = new();
}

public class StubDataStore(IConfiguration configuration)
{
    /// <summary>
    /// Read on every call, so a changed file is seen without a restart.
    /// </summary>
    public StubData Read()
    {
        var path = configuration["Stubs:DataFile"];
        return string.IsNullOrEmpty(path) || !File.Exists(path)
            ? new StubData()
            : JsonSerializer.Deserialize<StubData>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web));
    }
}
