/*
 * Razor page model whose only work is binding a Guid Id from the request so the page can use it.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Localization;
using Melteria.Ris.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Ris.Web.Pages.Ris.Technician.EndProcedure
{
    public class IndexModel : AbpPageModel
    {
        /// <summary>
        /// SupportsGet makes Id bind on GET too; otherwise it binds only on POST and stays
        /// Guid.Empty here.
        /// </summary>
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        /// <summary>
        /// Id is already bound when this runs, so there is nothing to load.
        /// </summary>
        public void OnGet()
        {
        }
    }
}
