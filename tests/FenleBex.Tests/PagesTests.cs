using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace FenleBex.Tests
{
    /// <summary>
    /// Every page of the UI assembly loads its XAML with its view model, and each command it binds
    /// is one its view model has.
    /// </summary>
    [Collection("Pages")]
    public class PagesTests
    {
        // Its view model starts the adapter's factory reset as soon as it is created.
        private static readonly string[] Acting = { "FactoryResetDialogPage" };

        /// <summary>
        /// The class takes the Pages collection's shared AppHarness but keeps none of it; the
        /// constructor body is empty.
        /// </summary>
        public PagesTests(AppHarness app)
        {
        }

        [Fact]
        public void EveryPageLoadsWithItsViewModelAndItsBoundCommandsExist()
        {
            Assembly core = typeof(FenleBex.Core.App).Assembly;
            // Only concrete pages with a parameterless constructor are built, because
            // Activator.CreateInstance below needs one. Pages named in Acting are left out.
            IEnumerable<Type> pages = typeof(FenleBex.UI.App).Assembly.GetTypes()
                .Where(t => typeof(Page).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null && !Acting.Contains(t.Name));
            int iCommands = 0;
            foreach (Type pageType in pages)
            {
                Page page = (Page)Activator.CreateInstance(pageType);
                // A page on a generic base takes its first type argument as its view model.
                // Otherwise the core assembly is searched for the page's name with every "Page"
                // replaced by "ViewModel", ignoring case: "HomePage" becomes "HomeViewModel". If
                // neither finds one, the result is null.
                Type viewModelType = pageType.BaseType.IsGenericType ? pageType.BaseType.GetGenericArguments()[0]
                    : core.GetTypes().FirstOrDefault(t => t.Name.Equals(pageType.Name.Replace("Page", "ViewModel"), StringComparison.OrdinalIgnoreCase));
                // A context the page set for itself is kept. Otherwise the view model is built
                // through the IoC container so its constructor dependencies resolve.
                if (page.BindingContext == null && viewModelType != null)
                {
                    page.BindingContext = Mvx.IoCProvider.IoCConstruct(viewModelType);
                }
                // Only a page with no view model type found may keep a null context.
                Assert.True(page.BindingContext != null || viewModelType == null, pageType.Name + " has no view model");

                foreach (BindableObject element in Elements(page))
                {
                    foreach (string szPath in BoundCommandPaths(element))
                    {
                        // An element with its own context is checked against it, otherwise against
                        // the page's. GetProperty takes the path as one property name.
                        PropertyInfo property = (element.BindingContext ?? page.BindingContext).GetType().GetProperty(szPath);
                        Assert.True(property != null && typeof(ICommand).IsAssignableFrom(property.PropertyType), pageType.Name + " binds a missing command " + szPath);
                        iCommands++;
                    }
                }
            }
            // If the reflection below found no bindings, every assert in the loop would pass with
            // nothing checked. The floor shows the walk really reaches the bound commands.
            Assert.True(iCommands > 40, "bound commands found: " + iCommands);
        }

        /// <summary>
        /// Yields the element itself, its toolbar items, its gesture recognizers and then, depth
        /// first, every logical child. Toolbar items and gesture recognizers carry Command bindings
        /// of their own.
        /// </summary>
        private static IEnumerable<BindableObject> Elements(Element element)
        {
            yield return element;
            if (element is Page page)
            {
                foreach (ToolbarItem item in page.ToolbarItems)
                    yield return item;
            }
            if (element is View view)
            {
                foreach (IGestureRecognizer gesture in view.GestureRecognizers)
                    if (gesture is BindableObject bindable)
                        yield return bindable;
            }
            // LogicalChildren is reached through the IElementController interface.
            foreach (Element child in ((IElementController)element).LogicalChildren)
                foreach (BindableObject descendant in Elements(child))
                    yield return descendant;
        }

        /// <summary>The paths of the plain bindings set on the element's Command properties.</summary>
        private static IEnumerable<string> BoundCommandPaths(BindableObject element)
        {
            // GetContext is a non-public member of Xamarin.Forms' BindableObject. If it is not
            // found, getContext is null and the Invoke below throws.
            MethodInfo getContext = typeof(BindableObject).GetMethod("GetContext", BindingFlags.Instance | BindingFlags.NonPublic);
            // Public static fields named exactly CommandProperty, such as Button.CommandProperty.
            foreach (FieldInfo field in element.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.Name == "CommandProperty"))
            {
                object context = getContext.Invoke(element, new[] { field.GetValue(null) });
                Binding binding = context?.GetType().GetField("Binding")?.GetValue(context) as Binding;
                // A binding with its own Source does not read the binding context, so only context
                // bindings are checked.
                if (binding != null && binding.Source == null)
                    yield return binding.Path;
            }
        }
    }

    [CollectionDefinition("Pages")]
    public class PagesCollection : ICollectionFixture<AppHarness>
    {
    }
}
