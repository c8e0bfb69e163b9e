/*
 * Contract for listing services as id and name pairs, and a select list helper.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Ris.Services;

/// <summary>
/// The RIS's own services.
/// </summary>
public interface IServiceRepository
{
    Task<List<Service>> GetListAsync();
}

public class Service
{
    public Guid Id { get; set; }
    public string Name { get; set; }
}

public static class ServiceExtensions
{
    /// <summary>
    /// Built from the id and name arguments only; the extended service is not read.
    /// </summary>
    public static SelectListItem ToSelectListItem(this Service service, Guid id, string name) => new(name, id.ToString());
}
