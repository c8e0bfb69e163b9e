// Stand-in for the other services of the system (masterdata, user management, the auth server): their
// records, read from the JSON file named by the setting "Stubs:DataFile". No file means no records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Melteria.Masterdata.Room;
using Melteria.UserManagement.Patient;
using Microsoft.Extensions.Configuration;

namespace Melteria.Stubs;

public class StubData
{
    public List<StubUser> Users { get; set; } = new();
    public List<StubRecord> Branches { get; set; } = new();
    public List<RoomDto> Rooms { get; set; } = new();
    public List<StubRecord> Modalities { get; set; } = new();
    public List<StubRecord> Providers { get; set; } = new();
    public List<StubRecord> Services { get; set; } = new();
    public List<StubRecord> RefundReasons { get; set; } = new();
    public List<StubRecord> DiscountReasons { get; set; } = new();
    public List<StubRecord> PerformingPhysicians { get; set; } = new();
    public List<PatientDto> Patients { get; set; } = new();
}

public class StubUser
{
    public Guid Id { get; set; }
    public string UserName { get; set; }
    public string Name { get; set; }
    public List<string> Permissions { get; set; } = new();
    public List<Guid> BranchIds { get; set; } = new();
    public Guid? CurrentBranchId { get; set; }
    public bool ResponsibleSales { get; set; }
}

public class StubRecord
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Services only: the preparation text, one step a line.
    /// </summary>
    public string Preparation { get; set; }
}

public class StubDataStore
{
    private readonly IConfiguration _configuration;

    public StubDataStore(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    /// <summary>
    /// Read on every call, so a changed file is seen without a restart.
    /// </summary>
    public StubData Read()
    {
        var path = _configuration["Stubs:DataFile"];
        return string.IsNullOrEmpty(path) || !File.Exists(path)
            ? new StubData()
            : JsonSerializer.Deserialize<StubData>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web));
    }
}
