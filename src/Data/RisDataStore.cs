using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Melteria.Ris.DoseUnit;
using Melteria.Ris.Order;
using Melteria.Ris.OrderService;
using Melteria.Ris.PatientDoseBalance;
using Melteria.Ris.Reservation;
using Melteria.Ris.Services;
using Microsoft.Extensions.Configuration;

namespace Melteria.Ris.Data;

/// <summary>
/// The RIS's records, kept in the JSON file named by the setting "Ris:DataFile".
/// </summary>
public class RisData
{
    public List<ReservationDto> Reservations { get; set; } = new();
    public List<Service> Services { get; set; } = new();
    public List<OrderDto> Orders { get; set; } = new();
    public List<WorkListDirDto> WorkList { get; set; } = new();
    public List<PatientDoseBalanceDto> DoseBalances { get; set; } = new();
    public List<DoseUnitDto> DoseUnits { get; set; } = new();
}

public class RisDataStore
{
    private static readonly object WriteLock = new();
    private static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web)
    {
        WriteIndented = true,
        Converters = { new JsonStringEnumConverter() }
    };

    private readonly IConfiguration _configuration;

    public RisDataStore(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    private string Path => _configuration["Ris:DataFile"];

    /// <summary>
    /// Read on every call, so each request sees the file as it is; no file means no records.
    /// </summary>
    public RisData Read() =>
        string.IsNullOrEmpty(Path) || !File.Exists(Path)
            ? new RisData()
            : JsonSerializer.Deserialize<RisData>(File.ReadAllText(Path), Options);

    /// <summary>
    /// Reads the records, changes them and writes them back, one change at a time.
    /// </summary>
    public void Update(Action<RisData> change)
    {
        lock (WriteLock)
        {
            var data = Read();
            change(data);
            File.WriteAllText(Path, JsonSerializer.Serialize(data, Options));
        }
    }
}
