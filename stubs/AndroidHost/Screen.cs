// Part of the Android system stand-in (AndroidHost): draws the page the user sees as text and passes taps,
// typing and the back key to its elements, as the Xamarin.Forms renderers do on a phone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace AndroidHost
{
    sealed class Screen
    {
        sealed class Control { public string Text, Field; public Action Tap; public Action<string> Type; }

        readonly List<Control> controls = new List<Control>();
        StringBuilder text;
        string lastLabel;

        public volatile bool Quit;

        // The top popup, else the top modal page, else the main page (inside its NavigationPage).
        static Page Current()
        {
            var page = PopupNavigation.Instance.PopupStack.LastOrDefault() ?? Application.Current?.MainPage?.Navigation.ModalStack.LastOrDefault() ?? Application.Current?.MainPage;
            while (page is NavigationPage navigation)
                page = navigation.CurrentPage;
            return page;
        }

        public string Render()
        {
            (text, lastLabel) = (new StringBuilder(), null);
            controls.Clear();
            var page = Current();
            if (page == null)
                return "(no page)\n";
            text.Append($"\n=== {(string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title)} ({page.GetType().Name}) ===\n");
            foreach (var item in page.ToolbarItems)
                Add(0, "Toolbar", item.Text, ((IMenuItemController)item).Activate);
            Walk(page, 0, false);
            return text.ToString();
        }

        void Line(int depth, string line)
        {
            var indent = new string(' ', depth * 2);
            if (!string.IsNullOrWhiteSpace(line))
                text.Append(indent).Append(line.Trim().Replace("\n", "\n" + indent + "  ")).Append('\n');
        }

        void Add(int depth, string kind, string label, Action tap, Action<string> type = null, string shown = null, bool enabled = true)
        {
            controls.Add(new Control { Text = label, Field = type == null ? null : label + "\n" + lastLabel, Tap = enabled ? tap : () => Console.Out.WriteLine("[host] disabled"), Type = enabled ? type : null });
            Line(depth, $"[{controls.Count}] ({kind}) {shown ?? label}{(enabled ? "" : "  (disabled)")}");
        }

        static string LabelText(Label label) => label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;

        // The texts of the visible labels, buttons and cells in an element, joined by " | ".
        static string Texts(Element e) => string.Join(" | ", TextsOf(e).Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => t.Trim()));

        static IEnumerable<string> TextsOf(Element e) => e is VisualElement v && !v.IsVisible ? new string[0]
            : new[] { (e as Label) is Label l ? LabelText(l) : (e as Button)?.Text, (e as TextCell)?.Text, (e as TextCell)?.Detail }
                .Concat((e is ViewCell cell ? new[] { cell.View } : (IEnumerable<Element>)((IElementController)e).LogicalChildren).Where(c => c != null).SelectMany(TextsOf));

        // inItem: plain labels are shown already on the line of the list item or tappable element around them.
        void Walk(Element e, int depth, bool inItem)
        {
            if (e is VisualElement visual && !visual.IsVisible)
                return;
            if (!inItem && Tapper(e) is Action tap)
            {
                Add(depth, "Tap", Texts(e), tap);
                inItem = true;
            }
            switch (e)
            {
                case Label label:
                    if (!inItem) Line(depth, LabelText(label));
                    lastLabel = LabelText(label);
                    foreach (var span in label.FormattedText?.Spans ?? Enumerable.Empty<Span>())
                        if (span.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer link)
                            Add(depth + 1, "Tap", span.Text, () => link.SendTapped(label));
                    return;
                case Button button: Add(depth, "Button", button.Text, button.SendClicked, enabled: button.IsEnabled); return;
                case ImageButton button: Add(depth, "Button", Source(button.Source), button.SendClicked, enabled: button.IsEnabled); return;
                case Entry _: case Editor _: case SearchBar _:
                    var input = (InputView)e;
                    var property = input is Entry ? Entry.TextProperty : input is Editor ? Editor.TextProperty : SearchBar.TextProperty;
                    var placeholder = (string)input.GetValue(input is Entry ? Entry.PlaceholderProperty : input is Editor ? Editor.PlaceholderProperty : SearchBar.PlaceholderProperty);
                    Add(depth, $"{input.GetType().Name} {placeholder}".Trim(), placeholder, null, t => input.SetValue(property, t),
                        (input as Entry)?.IsPassword == true ? "= " + new string('*', input.Text?.Length ?? 0) : "= " + input.Text, input.IsEnabled);
                    return;
                case Switch toggle: Add(depth, "Switch", Beside(toggle), () => toggle.IsToggled = !toggle.IsToggled, null, (toggle.IsToggled ? "on  " : "off  ") + Beside(toggle), toggle.IsEnabled); return;
                case CheckBox check: Add(depth, "CheckBox", Beside(check), () => check.IsChecked = !check.IsChecked, null, (check.IsChecked ? "on  " : "off  ") + Beside(check), check.IsEnabled); return;
                case Picker picker: // Forms fills Items from ItemsSource through ItemDisplayBinding
                    var items = picker.Items.ToList();
                    Add(depth, $"Picker {picker.Title}".Trim(), picker.Title, null, t => picker.SelectedIndex = int.TryParse(t, out var n) ? n - 1 : Match(items, t, s => s).Select(s => items.IndexOf(s)).DefaultIfEmpty(-1).First(),
                        $"= {(picker.SelectedIndex >= 0 ? items[picker.SelectedIndex] : "")}  {{{string.Join(", ", items)}}}", picker.IsEnabled);
                    return;
                case ProgressBar progress: Line(depth, $"(Progress) {Math.Round(progress.Progress * 100)}%"); return;
                case ActivityIndicator activity: Line(depth, activity.IsRunning ? "(Busy)" : null); return;
                case Image image: Line(depth, "(Image) " + Source(image.Source)); return;
                case WebView web: Line(depth, "(WebView) " + ((web.Source as UrlWebViewSource)?.Url ?? (web.Source as HtmlWebViewSource)?.Html?.Split('\n').FirstOrDefault(s => s.Trim().Length > 0))); return;
                case ListView list: Items(list, list.ItemsSource, list.IsGroupingEnabled, list.ItemTemplate, list.GroupHeaderTemplate, depth, (g, i, item) => list.NotifyRowTapped(g, i, null)); return;
                case ItemsView list:
                    if (list.ItemsSource?.Cast<object>().Any() != true)
                    {
                        if (list.EmptyView is View empty) { empty.Parent = empty.Parent ?? list; Walk(empty, depth + 1, false); }
                        else Line(depth + 1, list.EmptyView?.ToString());
                        return;
                    }
                    var groupable = list as GroupableItemsView;
                    Items(list, list.ItemsSource, groupable?.IsGrouped == true, list.ItemTemplate, groupable?.GroupHeaderTemplate, depth, (g, i, item) => { if (list is SelectableItemsView selectable) selectable.SelectedItem = item; });
                    return;
            }
            foreach (var child in ((IElementController)e).LogicalChildren.ToList())
                Walk(child, e is Layout ? depth + 1 : depth, inItem);
        }

        // List items, by groups (each under its header) when grouped; an item's view comes from the item template.
        void Items(Element list, IEnumerable source, bool grouped, DataTemplate template, DataTemplate headerTemplate, int depth, Action<int, int, object> tap)
        {
            var groups = grouped ? source?.Cast<object>().ToList() ?? new List<object>() : new List<object> { source ?? new object[0] };
            for (int g = 0; g < groups.Count; g++)
            {
                if (grouped)
                    Line(depth + 1, "-- " + (headerTemplate != null ? Texts(Build(list, headerTemplate, groups[g])) : groups[g].GetType().GetProperty("Header")?.GetValue(groups[g])?.ToString()));
                var items = ((IEnumerable)groups[g]).Cast<object>().ToList();
                for (int i = 0; i < items.Count; i++)
                {
                    var (group, index, item) = (g, i, items[i]);
                    var built = template == null ? new Label { Text = item?.ToString() } : Build(list, template, item);
                    var root = built is ViewCell cell ? cell.View : built;
                    Add(depth + 1, "Item", Texts(built), Tapper(root) ?? (() => tap(group, index, item)));
                    Walk(root, depth + 2, true);
                }
            }
        }

        // A tap on an element with a tap gesture (Command and Tapped) or a TouchEffect command, as on a phone.
        static Action Tapper(Element e)
        {
            var view = e as View;
            var gesture = view?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            var touch = view == null ? null : TouchEffect.GetCommand(view);
            return touch != null ? () => Run(touch, TouchEffect.GetCommandParameter(view)) : gesture != null ? () => gesture.SendTapped(view) : (Action)null;
        }

        static Element Build(Element list, DataTemplate template, object item)
        {
            var content = (Element)((template as DataTemplateSelector)?.SelectTemplate(item, list) ?? template).CreateContent();
            (content.BindingContext, content.Parent) = (item, list);
            return content;
        }

        static string Beside(View view) => view.Parent is Layout<View> layout ? string.Join(" | ", layout.Children.OfType<Label>().Where(l => l.IsVisible).Select(LabelText)) : "";

        static string Source(ImageSource source) => (source as FileImageSource)?.File ?? (source as UriImageSource)?.Uri?.ToString() ?? source?.GetType().Name;

        static void Run(ICommand command, object parameter)
        {
            if (command.CanExecute(parameter)) command.Execute(parameter);
            else Console.Out.WriteLine("[host] cannot run now");
        }

        // Case-insensitive: the exact name first, then a name that starts with the key.
        static IEnumerable<T> Match<T>(IEnumerable<T> all, string key, Func<T, string> names)
        {
            var list = all.Select(c => (c, names(c).Split('\n', '|').Select(s => s.Trim()).Where(s => s.Length > 0).ToList())).ToList();
            return list.Where(c => c.Item2.Any(s => string.Equals(s, key, StringComparison.OrdinalIgnoreCase)))
                .Concat(list.Where(c => c.Item2.Any(s => s.StartsWith(key, StringComparison.OrdinalIgnoreCase)))).Select(c => c.c);
        }

        // A number picks the control of that number; tap matches its text, type its placeholder or the label before it.
        Control Find(string key, bool typing) => int.TryParse(key, out var n) ? controls.ElementAtOrDefault(n - 1)
            : Match(controls.Where(c => typing ? c.Type != null : c.Tap != null), key, c => (typing ? c.Field : c.Text) ?? "").FirstOrDefault();

        public void Do(string line)
        {
            var (verb, rest) = (line.Split(' ')[0].ToLowerInvariant(), line.Substring(line.Split(' ')[0].Length).Trim());
            Render();
            if (verb == "tap")
            {
                var control = Find(rest, false);
                if (control?.Tap == null) Console.Out.WriteLine("[host] nothing to tap: " + rest);
                else control.Tap();
            }
            else if (verb == "type")
            {
                // The field is a number or the longest leading words that name a field; the rest is the text.
                var words = rest.Split(' ');
                var k = Enumerable.Range(1, Math.Max(0, words.Length - 1)).Reverse().FirstOrDefault(j => Find(string.Join(" ", words.Take(j)), true)?.Type != null);
                if (k == 0) Console.Out.WriteLine("[host] no field: " + rest);
                else Find(string.Join(" ", words.Take(k)), true).Type(string.Join(" ", words.Skip(k)));
            }
            else if (verb == "back")
                Back();
            else if (verb != "show")
                Console.Out.WriteLine("[host] commands: tap <n|text>, type <n|field> <text>, back, show, quit");
        }

        // Android's back key: to the top popup or modal page first (closed unless it handles the key), then to the
        // main page (a NavigationPage goes back a page); when nothing handles it, the app is left.
        void Back()
        {
            var main = Application.Current?.MainPage;
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            var modal = main?.Navigation.ModalStack.LastOrDefault();
            if (popup != null && !popup.SendBackButtonPressed())
                PopupNavigation.Instance.PopAsync();
            else if (popup == null && modal != null && !modal.SendBackButtonPressed())
                main.Navigation.PopModalAsync();
            else if (popup == null && modal == null && main?.SendBackButtonPressed() != true)
                Quit = true;
        }
    }
}
