// Stand-in for the MvvmCross.Forms views (MvvmCross.Forms.Views): content pages tied to a view model
// (BindingContext), forwarding the page lifecycle to it, and the list view and text cell the XAML uses.
using System.Windows.Input;
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Views
{
    /// <summary>
    /// A page whose BindingContext is its view model. Setting the view model (or the BindingContext to a
    /// view model) calls OnViewModelSet; appearing and disappearing reach the view model.
    /// </summary>
    public class MvxContentPage : ContentPage, IMvxBindingContextOwner
    {
        private readonly PageBindingContext bindingContext;

        public MvxContentPage()
        {
            bindingContext = new PageBindingContext(this);
        }

        public IMvxViewModel ViewModel
        {
            get => BindingContext as IMvxViewModel;
            set => BindingContext = value;
        }

        IMvxBindingContext IMvxBindingContextOwner.BindingContext => bindingContext;

        protected virtual void OnViewModelSet()
        {
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is IMvxViewModel)
                OnViewModelSet();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ViewModel?.ViewDisappearing();
            ViewModel?.ViewDisappeared();
        }

        private sealed class PageBindingContext : IMvxBindingContext
        {
            private readonly BindableObject owner;

            public PageBindingContext(BindableObject owner)
            {
                this.owner = owner;
            }

            public object DataContext => owner.BindingContext;
        }
    }

    public class MvxContentPage<TViewModel> : MvxContentPage where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }

    /// <summary>A ListView that runs its ItemClick command with the tapped item.</summary>
    public class MvxListView : ListView
    {
        public static readonly BindableProperty ItemClickProperty =
            BindableProperty.Create(nameof(ItemClick), typeof(ICommand), typeof(MvxListView));

        public MvxListView()
        {
            ItemTapped += OnItemTapped;
        }

        public ICommand ItemClick
        {
            get => (ICommand)GetValue(ItemClickProperty);
            set => SetValue(ItemClickProperty, value);
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var command = ItemClick;
            if (command != null && command.CanExecute(e.Item))
                command.Execute(e.Item);
        }
    }

    /// <summary>A TextCell (bound with mvx:Bi.nd in the XAML).</summary>
    public class MvxTextCell : TextCell
    {
    }
}
