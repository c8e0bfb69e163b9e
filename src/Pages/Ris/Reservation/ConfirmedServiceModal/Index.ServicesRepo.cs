/*
 * Gives the confirmed-service dialog an IServiceRepository resolved through the page's lazy
 * service provider.
 */
using Melteria.Ris.Services;

namespace Melteria.Ris.Web.Pages.Ris.Reservation.ConfirmedServiceModal;

public partial class IndexModel
{
    protected IServiceRepository ServicesRepo => LazyServiceProvider.LazyGetRequiredService<IServiceRepository>();
}
