/*
 * Shell view model with no members of its own, only BaseViewModel's lazily resolved services.
 */
using FenleBex.Core.ViewModels;

namespace Shell
{
    public class ShellViewModel : BaseViewModel
    {
    }
}
