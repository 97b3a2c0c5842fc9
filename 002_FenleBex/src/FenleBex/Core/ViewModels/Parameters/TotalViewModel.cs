/*
 * Parameter list fed from the repository's total vehicle parameters; the base class's default
 * filter keeps them all.
 */
using System.Collections.Generic;
using FenleBex.Core.Models.Parameter;

namespace FenleBex.Core.ViewModels.Parameters
{
    public class TotalViewModel : BaseParameterViewModel
    {
        protected override IEnumerable<IParameter> OnReloadParameters() =>
            Repository.GetTotalVehicleParameters();
    }
}
