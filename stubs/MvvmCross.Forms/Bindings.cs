// Stand-in for the MvvmCross.Forms XAML binding helpers (MvvmCross.Forms.Bindings): the {mvx:MvxBind Path}
// markup extension and the mvx:Bi.nd="Target Source" attached property, both made into Xamarin.Forms bindings
// against the element's BindingContext.
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MvvmCross.Forms.Bindings
{
    /// <summary>{mvx:MvxBind Path}: a binding of the target property to Path of the BindingContext.</summary>
    [ContentProperty(nameof(Path))]
    public class MvxBindExtension : IMarkupExtension<BindingBase>
    {
        public string Path { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider) => new Xamarin.Forms.Binding(string.IsNullOrWhiteSpace(Path) ? "." : Path.Trim());

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    /// <summary>
    /// mvx:Bi.nd="Text Subtitle": binds the element's Text property to Subtitle of its BindingContext.
    /// Several bindings are separated by ';'.
    /// </summary>
    public static class Bi
    {
        public static readonly BindableProperty ndProperty =
            BindableProperty.CreateAttached("nd", typeof(string), typeof(Bi), null, propertyChanged: OnNdChanged);

        public static string Getnd(BindableObject bindable) => (string)bindable.GetValue(ndProperty);

        public static void Setnd(BindableObject bindable, string value) => bindable.SetValue(ndProperty, value);

        private static void OnNdChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(newValue is string description))
                return;
            foreach (var clause in description.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var text = clause.Trim();
                if (text.Length == 0)
                    continue;
                var space = text.IndexOfAny(new[] { ' ', '\t' });
                var targetName = space < 0 ? text : text.Substring(0, space);
                var path = space < 0 ? "." : text.Substring(space + 1).Trim();
                var property = FindProperty(bindable.GetType(), targetName)
                    ?? throw new InvalidOperationException($"mvx:Bi.nd: {bindable.GetType().Name} has no bindable property {targetName}");
                bindable.SetBinding(property, new Xamarin.Forms.Binding(path));
            }
        }

        private static BindableProperty FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (field?.GetValue(null) is BindableProperty property)
                    return property;
            }
            return null;
        }
    }
}
