using Volo.Abp.AspNetCore.Mvc;

namespace Melteria.Ris.Web.Components;

public abstract class RisViewComponent : AbpViewComponent
{
}
