using FenleBex.Core.ViewModels;

namespace Shell
{
    /// <summary>
    /// It adds nothing of its own and inherits the lazily resolved services from BaseViewModel.
    /// </summary>
    class ShellViewModel : BaseViewModel
    {
    }
}
