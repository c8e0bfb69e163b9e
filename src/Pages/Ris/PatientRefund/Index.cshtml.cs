/*
 * Serves this page to signed-in users only; its GET handler loads no data.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Ris.Web.Pages.Ris.PatientRefund;

[Authorize]
public class Index : PageModel
{
    public void OnGet()
    {
    }
}
