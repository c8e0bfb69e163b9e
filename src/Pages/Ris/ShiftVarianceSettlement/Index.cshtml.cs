/*
 * Renders the shift variance settlement page for users who meet the settle-shift-variance policy;
 * GET does no work.
 */
using Microsoft.AspNetCore.Authorization;

namespace Melteria.Ris.Web.Pages.Ris.ShiftVarianceSettlement
{
    [Authorize("Ris.UserShift.SettleShiftVariance")]
    public class IndexModel : RisPageModel
    {
        public void OnGet()
        {
        }
    }
}
