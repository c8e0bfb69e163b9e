using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Localization;

namespace Melteria.Ris.Enums;

public static class EnumExtensions
{
    /// <summary>
    /// One item per member: the member's name as value, the text under keyPrefix + name, and the given
    /// member selected.
    /// </summary>
    public static List<SelectListItem> ToLocalizedSelectList<TEnum>(TEnum selected, IStringLocalizer L, string keyPrefix)
        where TEnum : struct, Enum
    {
        return Enum.GetValues<TEnum>()
            .Select(x => new SelectListItem(L[keyPrefix + x], x.ToString(), x.Equals(selected)))
            .ToList();
    }
}
