/*
 * An empty MvvmCross view model with no properties, commands or state.
 */
using MvvmCross.ViewModels;

namespace FenleBex.Core.ViewModels.Main
{
    public class MainViewModel
        : MvxViewModel
    {
    }
}
