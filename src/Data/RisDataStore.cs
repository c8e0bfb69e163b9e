using System.Collections.Generic;
using System.IO;
using System.Text.Json;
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
}

public class RisDataStore(IConfiguration configuration)
{
    private static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web) { WriteIndented = true };

    private string Path => configuration["Ris:DataFile"];

    /// <summary>
    /// Read on every call, so each request sees the file as it is; no file means no records.
    /// </summary>
    public RisData Read() =>
        string.IsNullOrEmpty(Path) || !File.Exists(Path)
            ? new RisData()
            : JsonSerializer.Deserialize<RisData>(File.ReadAllText(Path), Options);
}
