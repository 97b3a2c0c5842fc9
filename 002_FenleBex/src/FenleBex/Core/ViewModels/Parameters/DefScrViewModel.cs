/*
 * Parameter list fed from the repository's aftertreatment parameters; the ?. gives null when
 * Repository is null.
 */
using System.Collections.Generic;
using FenleBex.Core.Models.Parameter;

namespace FenleBex.Core.ViewModels.Parameters
{
    public class DefScrViewModel : BaseParameterViewModel
    {
        protected override IEnumerable<IParameter> OnReloadParameters() =>
            Repository?.GetAftertreatmentParameters();
    }
}
