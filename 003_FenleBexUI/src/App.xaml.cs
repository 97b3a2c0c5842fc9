/*
 * Application root class: its constructor only calls InitializeComponent, which builds the
 * resources and settings declared in the paired App.xaml markup.
 */
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross;
using MvvmCross.Forms.Presenters;
using MvvmCross.ViewModels;
using FenleBex.UI.Resources;
using FenleBex.UI.Pages;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;

namespace FenleBex.UI
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }

    }
}
