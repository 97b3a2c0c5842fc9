// Part of the Android system stand-in (AndroidHost): draws the page the user sees as text and passes a
// tap, typing or the back key to its elements, as the Xamarin.Forms renderers do on a phone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using MvvmCross.Forms.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace AndroidHost
{
    sealed class Screen
    {
        sealed class Control
        {
            public string Kind, Text, Field;
            public Action Tap;
            public Action<string> Type;
        }

        readonly List<Control> controls = new List<Control>();
        StringBuilder text;
        string lastLabel;

        public volatile bool Quit;

        static Page Current()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
                return popups[popups.Count - 1];
            var page = Application.Current?.MainPage;
            page = page?.Navigation.ModalStack.LastOrDefault() ?? page;
            while (page is NavigationPage navigation)
                page = navigation.CurrentPage;
            return page;
        }

        public string Render()
        {
            text = new StringBuilder();
            controls.Clear();
            lastLabel = null;
            var page = Current();
            if (page == null)
                return "(no page)\n";
            text.Append("\n=== ").Append(string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title).Append(" (").Append(page.GetType().Name).Append(") ===\n");
            foreach (var item in page.ToolbarItems)
                Add(0, "Toolbar", item.Text, () => ((IMenuItemController)item).Activate());
            Walk(page, 0, false);
            return text.ToString();
        }

        void Line(int depth, string line)
        {
            if (!string.IsNullOrWhiteSpace(line))
                text.Append(new string(' ', depth * 2)).Append(line.Replace("\n", "\n" + new string(' ', depth * 2 + 2))).Append('\n');
        }

        void Add(int depth, string kind, string label, Action tap, Action<string> type = null, string field = null, string shown = null, bool enabled = true)
        {
            controls.Add(new Control { Kind = kind, Text = label, Field = field, Tap = enabled ? tap : () => Console.Out.WriteLine("[host] disabled"), Type = type });
            Line(depth, "[" + controls.Count + "] (" + kind + ") " + (shown ?? label) + (enabled ? "" : "  (disabled)"));
        }

        static string LabelText(Label label) =>
            label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;

        // The texts of the labels (and buttons, cells) under an element, joined by " | ".
        static string Texts(Element element)
        {
            var texts = new List<string>();
            void Collect(Element e)
            {
                if (e is VisualElement v && !v.IsVisible)
                    return;
                if (e is Label l) texts.Add(LabelText(l));
                if (e is Button b) texts.Add(b.Text);
                if (e is TextCell c) { texts.Add(c.Text); texts.Add(c.Detail); }
                if (e is ViewCell vc && vc.View != null) Collect(vc.View);
                foreach (var child in ((IElementController)e).LogicalChildren)
                    Collect(child);
            }
            Collect(element);
            return string.Join(" | ", texts.Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => t.Trim()));
        }

        // inItem: the labels are shown already on the item's or tappable element's own line.
        void Walk(Element e, int depth, bool inItem)
        {
            if (e is VisualElement visual && !visual.IsVisible)
                return;
            if (e is View view && !inItem)
            {
                var tapGesture = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                var touch = TouchEffect.GetCommand(view);
                if (tapGesture != null || touch != null)
                {
                    Add(depth, "Tap", Texts(view), touch != null
                        ? () => Run(touch, TouchEffect.GetCommandParameter(view))
                        : () => { if (tapGesture.Command != null) Run(tapGesture.Command, tapGesture.CommandParameter); else tapGesture.SendTapped(view); });
                    inItem = true;
                }
            }
            switch (e)
            {
                case Label label:
                    if (!inItem) Line(depth, LabelText(label));
                    lastLabel = LabelText(label);
                    return;
                case Button button:
                    Add(depth, "Button", button.Text, button.SendClicked, enabled: button.IsEnabled);
                    return;
                case ImageButton imageButton:
                    Add(depth, "Button", Source(imageButton.Source), imageButton.SendClicked, enabled: imageButton.IsEnabled);
                    return;
                case InputView input when input is Entry || input is Editor || input is SearchBar:
                    var placeholder = (input as Entry)?.Placeholder ?? (input as Editor)?.Placeholder ?? (input as SearchBar)?.Placeholder;
                    Add(depth, (input.GetType().Name + " " + placeholder).Trim(), null, null, t => input.SetValue(TextProp(input), t),
                        placeholder + "\n" + lastLabel, ((input as Entry)?.IsPassword == true ? new string('*', input.Text?.Length ?? 0) : "= " + input.Text), input.IsEnabled);
                    return;
                case Switch toggle:
                    Add(depth, "Switch", Beside(toggle), () => toggle.IsToggled = !toggle.IsToggled, shown: (toggle.IsToggled ? "on  " : "off  ") + Beside(toggle), enabled: toggle.IsEnabled);
                    return;
                case CheckBox check:
                    Add(depth, "CheckBox", Beside(check), () => check.IsChecked = !check.IsChecked, shown: (check.IsChecked ? "on  " : "off  ") + Beside(check), enabled: check.IsEnabled);
                    return;
                case Picker picker:
                    var items = picker.Items.Count > 0 ? picker.Items.ToList() : (picker.ItemsSource?.Cast<object>() ?? new object[0]).Select(i => picker.ItemDisplayBinding == null ? i?.ToString() : Texts(new Label { BindingContext = i }.With(l => l.SetBinding(Label.TextProperty, picker.ItemDisplayBinding)))).ToList();
                    Add(depth, ("Picker " + picker.Title).Trim(), null, null, t =>
                    {
                        var index = int.TryParse(t, out var n) ? n - 1 : items.FindIndex(i => string.Equals(i, t, StringComparison.OrdinalIgnoreCase));
                        if (index < 0) index = items.FindIndex(i => i != null && i.StartsWith(t, StringComparison.OrdinalIgnoreCase));
                        picker.SelectedIndex = index;
                    }, picker.Title + "\n" + lastLabel, "= " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < items.Count ? items[picker.SelectedIndex] : "") + "  {" + string.Join(", ", items) + "}", picker.IsEnabled);
                    return;
                case ProgressBar progress:
                    Line(depth, "(Progress) " + Math.Round(progress.Progress * 100) + "%");
                    return;
                case ActivityIndicator activity:
                    if (activity.IsRunning) Line(depth, "(Busy)");
                    return;
                case Image image:
                    Line(depth, "(Image) " + Source(image.Source));
                    return;
                case WebView web:
                    Line(depth, "(WebView) " + (web.Source is UrlWebViewSource url ? url.Url : (web.Source as HtmlWebViewSource)?.Html?.Split('\n').Select(s => s.Trim()).FirstOrDefault(s => s.Length > 0)));
                    return;
                case ListView list:
                    ListItems(list, list.ItemsSource, list.IsGroupingEnabled, list.ItemTemplate, list.GroupHeaderTemplate, depth, (group, index, item) => list.NotifyRowTapped(group, index, null));
                    return;
                case ItemsView itemsView:
                    var grouped = (itemsView as GroupableItemsView)?.IsGrouped == true;
                    if (itemsView.ItemsSource == null || !itemsView.ItemsSource.Cast<object>().Any())
                    {
                        if (itemsView.EmptyView is View empty) { empty.BindingContext ??= itemsView.BindingContext; Walk(empty, depth + 1, false); }
                        else Line(depth + 1, itemsView.EmptyView?.ToString());
                        return;
                    }
                    ListItems(itemsView, itemsView.ItemsSource, grouped, itemsView.ItemTemplate, (itemsView as GroupableItemsView)?.GroupHeaderTemplate, depth,
                        (group, index, item) => { if (itemsView is SelectableItemsView selectable) selectable.SelectedItem = item; });
                    return;
            }
            foreach (var child in ((IElementController)e).LogicalChildren.ToList())
                Walk(child, e is Layout || e is Page ? depth + (e is Page ? 0 : 1) : depth, inItem);
        }

        void ListItems(Element list, IEnumerable source, bool grouped, DataTemplate template, DataTemplate headerTemplate, int depth, Action<int, int, object> tap)
        {
            var groups = grouped ? source?.Cast<object>().ToList() ?? new List<object>() : new List<object> { source ?? new object[0] };
            for (int g = 0; g < groups.Count; g++)
            {
                if (grouped)
                    Line(depth + 1, "-- " + (headerTemplate != null ? Texts(Build(list, headerTemplate, groups[g])) : groups[g].GetType().GetProperty("Header")?.GetValue(groups[g])?.ToString()));
                var items = ((IEnumerable)groups[g]).Cast<object>().ToList();
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    var (group, index) = (g, i);
                    var built = template == null ? new Label { Text = item?.ToString() } : Build(list, template, item);
                    Add(depth + 1, "Item", Texts(built), () => tap(group, index, item));
                    Walk(built is ViewCell cell ? cell.View : built, depth + 2, true);
                }
            }
        }

        static Element Build(Element list, DataTemplate template, object item)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, list);
            var content = (Element)template.CreateContent();
            content.BindingContext = item;
            content.Parent = list;
            return content;
        }

        static string Beside(View view) =>
            view.Parent is Layout<View> layout ? string.Join(" | ", layout.Children.OfType<Label>().Where(l => l.IsVisible).Select(LabelText)) : "";

        static string Source(ImageSource source) =>
            source is FileImageSource file ? file.File : source is UriImageSource uri ? uri.Uri?.ToString() : source?.GetType().Name;

        static BindableProperty TextProp(InputView input) =>
            input is Entry ? Entry.TextProperty : input is Editor ? Editor.TextProperty : SearchBar.TextProperty;

        static void Run(ICommand command, object parameter)
        {
            if (command.CanExecute(parameter))
                command.Execute(parameter);
            else
                Console.Out.WriteLine("[host] cannot run now");
        }

        // Exact text first, then a prefix; a number picks the control of that number.
        Control Find(string key, bool typing)
        {
            if (int.TryParse(key, out var n))
                return n >= 1 && n <= controls.Count ? controls[n - 1] : null;
            var candidates = controls.Where(c => typing ? c.Type != null : c.Tap != null).ToList();
            IEnumerable<string> Names(Control c) => (typing ? c.Field ?? "" : c.Text ?? "").Split(new[] { '\n', '|' }).Select(s => s.Trim()).Where(s => s.Length > 0);
            return candidates.FirstOrDefault(c => Names(c).Any(s => string.Equals(s, key, StringComparison.OrdinalIgnoreCase)))
                ?? candidates.FirstOrDefault(c => Names(c).Any(s => s.StartsWith(key, StringComparison.OrdinalIgnoreCase)));
        }

        public void Do(string line)
        {
            var parts = line.Split(new[] { ' ' }, 2);
            var rest = parts.Length > 1 ? parts[1].Trim() : "";
            Render();
            switch (parts[0].ToLowerInvariant())
            {
                case "tap":
                    var control = Find(rest, false);
                    if (control?.Tap == null) Console.Out.WriteLine("[host] nothing to tap: " + rest);
                    else control.Tap();
                    break;
                case "type":
                    // The field is a number or the longest leading words that name a field.
                    var words = rest.Split(' ');
                    for (int k = words.Length - 1; k >= 1; k--)
                    {
                        var field = Find(string.Join(" ", words.Take(k)), true);
                        if (field?.Type != null) { field.Type(string.Join(" ", words.Skip(k))); return; }
                    }
                    Console.Out.WriteLine("[host] no field: " + rest);
                    break;
                case "back":
                    Back();
                    break;
                case "show":
                    break;
                default:
                    Console.Out.WriteLine("[host] commands: tap <n|text>, type <n|field> <text>, back, show, quit");
                    break;
            }
        }

        // Android's back key: the top popup or modal page first, then the navigation page; at the root it quits.
        void Back()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            var main = Application.Current?.MainPage;
            if (popups.Count > 0)
            {
                if (!popups[popups.Count - 1].SendBackButtonPressed())
                    PopupNavigation.Instance.PopAsync();
            }
            else if (main?.Navigation.ModalStack.Count > 0)
            {
                if (!main.Navigation.ModalStack.Last().SendBackButtonPressed())
                    main.Navigation.PopModalAsync();
            }
            else if (main == null || !main.SendBackButtonPressed())
                Quit = true;
        }
    }

    static class ElementExtensions
    {
        public static T With<T>(this T element, Action<T> action) { action(element); return element; }
    }
}
