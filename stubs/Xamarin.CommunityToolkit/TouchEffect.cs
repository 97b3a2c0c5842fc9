// Stand-in for Xamarin.CommunityToolkit.Effects.TouchEffect: the attached properties FenleBex's XAML sets
// under xmlns "http://xamarin.com/schemas/2020/toolkit". Off-device there are no touches; a host program
// taps an element by running GetCommand(element) with GetCommandParameter(element), and long-presses it
// through GetLongPressCommand/GetLongPressCommandParameter.
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]

namespace Xamarin.CommunityToolkit.Effects
{
    public static class TouchEffect
    {
        /// <summary>
        /// Setting these attached properties adds no effect to the element, unlike the library, so
        /// nothing here ever runs the commands.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(TouchEffect), null);

        public static readonly BindableProperty LongPressCommandProperty =
            BindableProperty.CreateAttached("LongPressCommand", typeof(ICommand), typeof(TouchEffect), null);

        public static readonly BindableProperty LongPressCommandParameterProperty =
            BindableProperty.CreateAttached("LongPressCommandParameter", typeof(object), typeof(TouchEffect), null);

        public static readonly BindableProperty LongPressDurationProperty =
            BindableProperty.CreateAttached("LongPressDuration", typeof(int), typeof(TouchEffect), 500);

        public static readonly BindableProperty DisallowTouchThresholdProperty =
            BindableProperty.CreateAttached("DisallowTouchThreshold", typeof(int), typeof(TouchEffect), 0);

        public static readonly BindableProperty NativeAnimationProperty =
            BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        public static ICommand GetCommand(BindableObject bindable) => (ICommand)bindable.GetValue(CommandProperty);

        public static void SetCommand(BindableObject bindable, ICommand value) => bindable.SetValue(CommandProperty, value);

        public static object GetCommandParameter(BindableObject bindable) => bindable.GetValue(CommandParameterProperty);

        public static void SetCommandParameter(BindableObject bindable, object value) => bindable.SetValue(CommandParameterProperty, value);

        public static ICommand GetLongPressCommand(BindableObject bindable) => (ICommand)bindable.GetValue(LongPressCommandProperty);

        public static void SetLongPressCommand(BindableObject bindable, ICommand value) => bindable.SetValue(LongPressCommandProperty, value);

        public static object GetLongPressCommandParameter(BindableObject bindable) => bindable.GetValue(LongPressCommandParameterProperty);

        public static void SetLongPressCommandParameter(BindableObject bindable, object value) => bindable.SetValue(LongPressCommandParameterProperty, value);

        public static int GetLongPressDuration(BindableObject bindable) => (int)bindable.GetValue(LongPressDurationProperty);

        public static void SetLongPressDuration(BindableObject bindable, int value) => bindable.SetValue(LongPressDurationProperty, value);

        public static int GetDisallowTouchThreshold(BindableObject bindable) => (int)bindable.GetValue(DisallowTouchThresholdProperty);

        public static void SetDisallowTouchThreshold(BindableObject bindable, int value) => bindable.SetValue(DisallowTouchThresholdProperty, value);

        public static bool GetNativeAnimation(BindableObject bindable) => (bool)bindable.GetValue(NativeAnimationProperty);

        public static void SetNativeAnimation(BindableObject bindable, bool value) => bindable.SetValue(NativeAnimationProperty, value);
    }
}
