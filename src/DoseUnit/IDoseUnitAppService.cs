/*
 * Contract for listing active dose units, and the unit DTO with its id, name and active flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FluentResults;

namespace Melteria.Ris.DoseUnit;

public interface IDoseUnitAppService
{
    Task<Result<List<DoseUnitDto>>> GetActiveListAsync();
}

public class DoseUnitDto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public bool IsActive { get; set; }
}
