// Stand-in for the MvvmCross.Forms page presenter and presentation attributes (MvvmCross.Forms.Presenters,
// MvvmCross.Forms.Presenters.Attributes): finds the page of a view model by name (XViewModel -> XPage),
// and shows it on Application.Current.MainPage as the page's attribute says.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenters.Attributes
{
    /// <summary>How a page is shown. By default it sits in a NavigationPage and keeps the pages below it.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public abstract class MvxPagePresentationAttribute : Attribute
    {
        /// <summary>Shown inside a NavigationPage (with title bar and toolbar).</summary>
        public bool WrapInNavigationPage { get; set; } = true;

        /// <summary>Replaces everything shown so far and becomes the new root.</summary>
        public bool NoHistory { get; set; }
    }

    /// <summary>Pushed onto the current navigation (or made the root).</summary>
    public class MvxContentPagePresentationAttribute : MvxPagePresentationAttribute
    {
    }

    /// <summary>Shown modally above the current pages.</summary>
    public class MvxModalPresentationAttribute : MvxPagePresentationAttribute
    {
    }
}

namespace MvvmCross.Forms.Presenters
{
    /// <summary>
    /// Shows the page of a view model: modal pages on the modal stack, NoHistory pages as the new
    /// MainPage, others pushed on the current NavigationPage. Pages that leave (closed, popped or
    /// replaced) have their view model destroyed; the page that becomes visible gets Appearing.
    /// </summary>
    public class MvxFormsPagePresenter : IMvxViewPresenter
    {
        private readonly Assembly[] viewAssemblies;
        private readonly Dictionary<Type, Type> pageTypes = new Dictionary<Type, Type>();
        private Application subscribedApplication;

        public MvxFormsPagePresenter(params Assembly[] viewAssemblies)
        {
            this.viewAssemblies = viewAssemblies;
        }

        protected Application FormsApplication => Application.Current
            ?? throw new InvalidOperationException("No Xamarin.Forms Application is current");

        public async Task<bool> Show(IMvxViewModel viewModel)
        {
            Type pageType;
            lock (pageTypes)
            {
                if (!pageTypes.TryGetValue(viewModel.GetType(), out pageType))
                    pageTypes[viewModel.GetType()] = pageType = FindPageType(viewModel.GetType());
            }
            if (pageType == null)
                throw new InvalidOperationException($"No page found for {viewModel.GetType().FullName}");
            var page = (Page)Activator.CreateInstance(pageType);
            if (page is MvxContentPage mvxPage)
                mvxPage.ViewModel = viewModel;
            else
                page.BindingContext = viewModel;

            var attribute = pageType.GetCustomAttribute<MvxPagePresentationAttribute>(true) ?? new MvxContentPagePresentationAttribute();
            var application = FormsApplication;
            Subscribe(application);
            var before = VisiblePage(application);

            if (attribute is MvxModalPresentationAttribute && application.MainPage != null)
            {
                await application.MainPage.Navigation.PushModalAsync(Wrap(page, attribute));
            }
            else if (attribute.NoHistory || !(application.MainPage is NavigationPage) || !attribute.WrapInNavigationPage)
            {
                // Modal pages popped here are destroyed by the ModalPopped handler, the rest below.
                var removed = application.MainPage == null ? new List<Page>() : PagesOf(application.MainPage).ToList();
                foreach (var modal in application.MainPage?.Navigation.ModalStack.ToList() ?? new List<Page>())
                    await application.MainPage.Navigation.PopModalAsync(false);
                application.MainPage = Wrap(page, attribute);
                foreach (var old in removed)
                    Destroy(old);
            }
            else
            {
                await ((NavigationPage)application.MainPage).PushAsync(page);
            }

            Transition(before, VisiblePage(application));
            return true;
        }

        public async Task<bool> Close(IMvxViewModel viewModel)
        {
            var application = FormsApplication;
            var before = VisiblePage(application);
            var navigation = application.MainPage?.Navigation;
            if (navigation == null)
                return false;

            var modal = navigation.ModalStack.LastOrDefault();
            if (modal != null && PagesOf(modal).Any(p => p.BindingContext == viewModel))
            {
                if (modal is NavigationPage modalNavigation && modalNavigation.CurrentPage.BindingContext == viewModel && modalNavigation.Navigation.NavigationStack.Count > 1)
                    await modalNavigation.PopAsync();
                else
                    await navigation.PopModalAsync();
            }
            else if (application.MainPage is NavigationPage navigationPage)
            {
                var page = navigationPage.Navigation.NavigationStack.FirstOrDefault(p => p.BindingContext == viewModel);
                if (page == null || navigationPage.Navigation.NavigationStack.Count < 2)
                    return false;
                if (page == navigationPage.CurrentPage)
                    await navigationPage.PopAsync();
                else
                {
                    navigationPage.Navigation.RemovePage(page);
                    Destroy(page);
                }
            }
            else
            {
                return false;
            }

            Transition(before, VisiblePage(application));
            return true;
        }

        /// <summary>
        /// The page typed for the view model (MvxContentPage&lt;XViewModel&gt;), else by name XViewModel -> XPage;
        /// looked up in the view assemblies, then in every loaded assembly.
        /// </summary>
        protected virtual Type FindPageType(Type viewModelType)
        {
            var assemblies = viewAssemblies.Concat(AppDomain.CurrentDomain.GetAssemblies()).Distinct().ToList();
            var typedPage = assemblies.SelectMany(CreatablePages).FirstOrDefault(t => ViewModelTypeOf(t) == viewModelType);
            if (typedPage != null)
                return typedPage;

            var name = viewModelType.Name;
            if (name.EndsWith("ViewModel", StringComparison.Ordinal))
                name = name.Substring(0, name.Length - "ViewModel".Length);
            var pageName = name + "Page";
            foreach (var assembly in assemblies)
            {
                var pageType = CreatablePages(assembly).FirstOrDefault(t => t.Name == pageName)
                    ?? CreatablePages(assembly).FirstOrDefault(t => string.Equals(t.Name, pageName, StringComparison.OrdinalIgnoreCase));
                if (pageType != null)
                    return pageType;
            }
            return null;
        }

        private static Type ViewModelTypeOf(Type pageType)
        {
            for (var t = pageType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(MvxContentPage<>))
                    return t.GetGenericArguments()[0];
            }
            return null;
        }

        private static IEnumerable<Type> CreatablePages(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => typeof(Page).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null);
        }

        private Page Wrap(Page page, MvxPagePresentationAttribute attribute)
        {
            if (!attribute.WrapInNavigationPage)
                return page;
            var navigationPage = new NavigationPage(page);
            navigationPage.Popped += (sender, e) => Destroy(e.Page);
            return navigationPage;
        }

        /// <summary>Modal pages popped by anyone leave for good: their view models are destroyed.</summary>
        private void Subscribe(Application application)
        {
            if (subscribedApplication == application)
                return;
            subscribedApplication = application;
            application.ModalPopped += (sender, e) =>
            {
                foreach (var page in PagesOf(e.Modal))
                    Destroy(page);
            };
        }

        private static void Transition(Page before, Page after)
        {
            if (before == after)
                return;
            before?.SendDisappearing();
            after?.SendAppearing();
        }

        private static void Destroy(Page page)
        {
            page.SendDisappearing();
            (page.BindingContext as IMvxViewModel)?.ViewDestroy(true);
        }

        /// <summary>The page the user sees: the top modal, else the main page, inside its NavigationPage.</summary>
        private static Page VisiblePage(Application application)
        {
            var page = application.MainPage?.Navigation.ModalStack.LastOrDefault() ?? application.MainPage;
            while (page is NavigationPage navigationPage)
                page = navigationPage.CurrentPage;
            return page;
        }

        private static IEnumerable<Page> PagesOf(Page page)
            => page is NavigationPage navigationPage ? navigationPage.Navigation.NavigationStack : new[] { page };
    }
}
