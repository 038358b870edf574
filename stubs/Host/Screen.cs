// Stands in for the phone's screen and touch: prints the page shown (title, toolbar, tabs, its views, list items
// and the open alert, action sheet or prompt), each element with a number, and carries out typing, tapping,
// picking and answering on those numbers. Runs on the main thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing.Net.Mobile.Forms;

namespace Host
{
    public class Screen
    {
        public const double Width = 360;
        public const double Height = 640;

        private int count;
        private readonly Dictionary<int, Action> taps = new Dictionary<int, Action>();
        private readonly Dictionary<int, Action<string>> inputs = new Dictionary<int, Action<string>>();
        private readonly List<object> dialogs = new List<object>();
        private readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        private StringBuilder text;

        public Screen()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, dialog) => dialogs.Add(dialog));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, dialog) => dialogs.Add(dialog));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, dialog) => dialogs.Add(dialog));
        }

        /// <summary>The dialog on top, if one is open.</summary>
        public object Dialog
        {
            get
            {
                dialogs.RemoveAll(d => Result(d).IsCompleted);
                return dialogs.LastOrDefault();
            }
        }

        /// <summary>The page on top: the last modal page, else the main page.</summary>
        public static Page TopPage(Application application) =>
            application.MainPage?.Navigation.ModalStack.LastOrDefault() ?? application.MainPage;

        /// <summary>The pages in view, outermost first: the page on top and in it a flyout's detail, a navigation or tabbed page's current page.</summary>
        public static List<Page> InView(Application application)
        {
            var pages = new List<Page>();
            for (var page = TopPage(application); page != null; page = page is FlyoutPage flyout ? flyout.Detail : (page as IPageContainer<Page>)?.CurrentPage)
                pages.Add(page);
            return pages;
        }

        public string Render(Application application)
        {
            count = 0;
            taps.Clear();
            inputs.Clear();
            text = new StringBuilder();
            var page = TopPage(application);
            if (page == null)
                return "(no page)\n";
            page.Layout(new Rectangle(0, 0, Width, Height));
            RenderPage(page, new List<ToolbarItem>());
            if (Dialog is object dialog)
                RenderDialog(dialog);
            return text.ToString();
        }

        public void Tap(int number)
        {
            if (!taps.TryGetValue(number, out var tap))
                throw new ArgumentException($"{number} cannot be tapped.");
            tap();
        }

        public void Type(int number, string value)
        {
            if (!inputs.TryGetValue(number, out var input))
                throw new ArgumentException($"{number} takes no text.");
            input(value);
        }

        /// <summary>Answers the dialog on top with one of its buttons (a prompt: with the text, or its cancel button).</summary>
        public void Answer(string answer)
        {
            bool Is(string choice) => choice != null && string.Equals(choice, answer, StringComparison.OrdinalIgnoreCase);
            switch (Dialog)
            {
                case AlertArguments alert when Is(alert.Accept) || Is(alert.Cancel):
                    alert.SetResult(Is(alert.Accept));
                    break;
                case ActionSheetArguments sheet when Choices(sheet).FirstOrDefault(Is) is string choice:
                    sheet.SetResult(choice);
                    break;
                case PromptArguments prompt:
                    prompt.SetResult(Is(prompt.Cancel) ? null : answer);
                    break;
                case null:
                    throw new ArgumentException("No dialog is open.");
                default:
                    throw new ArgumentException($"'{answer}' is none of the dialog's choices.");
            }
        }

        /// <summary>The back key on an open dialog: it closes as cancelled. False when none is open.</summary>
        public bool Dismiss()
        {
            switch (Dialog)
            {
                case AlertArguments alert:
                    alert.SetResult(false);
                    return true;
                case ActionSheetArguments sheet:
                    sheet.SetResult(sheet.Cancel);
                    return true;
                case PromptArguments prompt:
                    prompt.SetResult(null);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Hands a scanned code to the scanner view of the page shown, as its camera would.</summary>
        public void Scan(Application application, string code)
        {
            var scanner = Descendants(TopPage(application)).OfType<ZXingScannerView>().FirstOrDefault(s => s.IsScanning)
                ?? throw new ArgumentException("No scanner is scanning.");
            scanner.RaiseScanResult(new ZXing.Result(code, null, null, ZXing.BarcodeFormat.QR_CODE));
        }

        private static IEnumerable<Element> Descendants(Element element)
        {
            var children = element is FlyoutPage flyout ? new Element[] { flyout.Flyout, flyout.Detail }
                : element is NavigationPage navigation ? new Element[] { navigation.CurrentPage }
                : element is TabbedPage tabbed ? new Element[] { tabbed.CurrentPage }
                : ((IElementController)element).LogicalChildren.ToArray();
            return children.Where(c => c != null).SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private static System.Threading.Tasks.Task Result(object dialog) =>
            dialog is AlertArguments alert ? alert.Result.Task
            : dialog is ActionSheetArguments sheet ? (System.Threading.Tasks.Task)sheet.Result.Task
            : ((PromptArguments)dialog).Result.Task;

        private static IEnumerable<string> Choices(ActionSheetArguments sheet) =>
            sheet.Buttons.Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(c => c != null);

        private void RenderDialog(object dialog)
        {
            switch (dialog)
            {
                case AlertArguments alert:
                    Line($"-- alert: {alert.Title} --\n{alert.Message}\nanswer: " + string.Join(" / ", new[] { alert.Accept, alert.Cancel }.Where(c => c != null)));
                    break;
                case ActionSheetArguments sheet:
                    Line($"-- choose: {sheet.Title} --\nanswer: " + string.Join(" / ", Choices(sheet)));
                    break;
                case PromptArguments prompt:
                    Line($"-- prompt: {prompt.Title} --\n{prompt.Message}\nanswer: a text ({prompt.Placeholder}{(prompt.InitialValue?.Length > 0 ? ", now: " + prompt.InitialValue : "")}) or {prompt.Cancel}");
                    break;
            }
        }

        private void Line(string line) => text.AppendLine(line);

        private void Number(string line, Action tap = null, Action<string> input = null)
        {
            var number = ++count;
            if (tap != null)
                taps[number] = tap;
            if (input != null)
                inputs[number] = input;
            Line($"[{number}] {line}");
        }

        private void RenderPage(Page page, List<ToolbarItem> toolbar)
        {
            switch (page)
            {
                case FlyoutPage flyout:
                    if (flyout.IsPresented)
                    {
                        Line("-- menu --");
                        RenderPage(flyout.Flyout, new List<ToolbarItem>());
                        Line("-- end of menu --");
                    }
                    else
                        Number("menu (opens it)", () => flyout.IsPresented = true);
                    RenderPage(flyout.Detail, toolbar);
                    break;
                case NavigationPage navigation:
                    RenderPage(navigation.CurrentPage, toolbar.Concat(navigation.ToolbarItems).ToList());
                    break;
                case TabbedPage tabbed:
                    Line($"== {tabbed.Title} =={(tabbed.IsBusy ? " (busy)" : "")}");
                    foreach (var tab in tabbed.Children)
                        Number($"tab: {tab.Title}{(tab == tabbed.CurrentPage ? " (shown)" : "")}", () => tabbed.CurrentPage = tab);
                    RenderPage(tabbed.CurrentPage, toolbar.Concat(tabbed.ToolbarItems).ToList());
                    break;
                default:
                    Line($"== {page.Title} =={(page.IsBusy ? " (busy)" : "")}");
                    foreach (var item in toolbar.Concat(page.ToolbarItems))
                        if (item.IsEnabled)
                            Number("toolbar: " + (item.Text ?? item.AutomationId ?? (item.IconImageSource as FileImageSource)?.File), ((IMenuItemController)item).Activate);
                    if (page is ContentPage content && content.Content != null)
                        Walk(content.Content, false);
                    break;
            }
        }

        /// <summary>Prints a view and what it holds; inside a list item, the texts are in the item's line already.</summary>
        private void Walk(Element element, bool inItem)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            var view = element as View;
            var tapGestures = view?.GestureRecognizers.OfType<TapGestureRecognizer>().ToArray() ?? new TapGestureRecognizer[0];
            Action tap = tapGestures.Length == 0 ? null : () => { foreach (var gesture in tapGestures) gesture.SendTapped(view); };
            switch (element)
            {
                case Label label:
                    var labelText = (label.FormattedText?.ToString() ?? label.Text)?.Trim();
                    if (tap != null)
                        Number("link: " + labelText, tap);
                    else if (!inItem && !string.IsNullOrWhiteSpace(labelText))
                        Number(labelText);
                    return;
                case Entry entry:
                    Number($"entry {entry.Placeholder}: {(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}{Disabled(entry)}",
                        null, entry.IsEnabled && !entry.IsReadOnly ? (value => entry.Text = value) : null);
                    return;
                case Editor editor when editor.IsReadOnly:
                    if (!inItem)
                        Number(editor.Text);
                    return;
                case Editor editor:
                    Number($"text field {editor.Placeholder}: {editor.Text}{Disabled(editor)}", null, editor.IsEnabled ? (value => editor.Text = value) : null);
                    return;
                case SearchBar search:
                    Number($"search {search.Placeholder}: {search.Text}", null, value => { search.Text = value; search.OnSearchButtonPressed(); });
                    return;
                case Button button:
                    Number($"button: {button.Text ?? button.AutomationId}{Disabled(button)}", button.IsEnabled ? button.SendClicked : null);
                    return;
                case ImageButton imageButton:
                    Number($"button: {imageButton.AutomationId ?? (imageButton.Source as FileImageSource)?.File}{Disabled(imageButton)}", imageButton.IsEnabled ? imageButton.SendClicked : null);
                    return;
                case CheckBox checkBox:
                    Number($"checkbox: {(checkBox.IsChecked ? "[x]" : "[ ]")}{Disabled(checkBox)}", checkBox.IsEnabled ? () => checkBox.IsChecked = !checkBox.IsChecked : null);
                    return;
                case Switch toggle:
                    Number($"switch: {(toggle.IsToggled ? "on" : "off")}{Disabled(toggle)}", toggle.IsEnabled ? () => toggle.IsToggled = !toggle.IsToggled : null);
                    return;
                case Picker picker:
                    var choices = picker.Items.ToList();
                    Number($"picker {picker.Title}: {(picker.SelectedIndex >= 0 && picker.SelectedIndex < choices.Count ? choices[picker.SelectedIndex] : "")} (choices: {string.Join(" | ", choices)}){Disabled(picker)}",
                        null, picker.IsEnabled ? (value => picker.SelectedIndex = Choose(choices, value)) : null);
                    return;
                case DatePicker datePicker:
                    Number($"date: {datePicker.Date:yyyy-MM-dd}{Disabled(datePicker)}", null, value => datePicker.Date = DateTime.Parse(value));
                    return;
                case TimePicker timePicker:
                    Number($"time: {timePicker.Time:hh\\:mm}{Disabled(timePicker)}", null, value => timePicker.Time = TimeSpan.Parse(value));
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        Line("(busy)");
                    return;
                case ListView list:
                    WalkList(list);
                    return;
                case ItemsView items:
                    WalkItems(items);
                    return;
                case ZXingScannerView scanner:
                    Line(scanner.IsScanning ? "camera: scanning (scan TEXT gives it a code)" : "camera: off");
                    return;
                case ZXingBarcodeImageView barcode:
                    Line($"{barcode.BarcodeFormat} code: {barcode.BarcodeValue}");
                    return;
                case WebView web when WebEditor.Content(web) is string content:
                    Number("web editor: " + content, null, value => WebEditor.Type(web, value));
                    return;
                case WebView web:
                    Line("web page: " + ((web.Source as UrlWebViewSource)?.Url ?? Shorten((web.Source as HtmlWebViewSource)?.Html)));
                    return;
                case RefreshView refresh when refresh.IsRefreshing:
                    Line("(busy)");
                    break;
            }
            if (tap != null)
                Number("tap: " + Summary(element), tap);
            foreach (var child in ((IElementController)element).LogicalChildren)
                Walk(child, inItem);
        }

        private static string Disabled(VisualElement element) => element.IsEnabled ? "" : " (disabled)";

        private static int Choose(IList<string> choices, string value)
        {
            var index = choices.IndexOf(choices.FirstOrDefault(c => string.Equals(c, value, StringComparison.OrdinalIgnoreCase)));
            return index >= 0 ? index : throw new ArgumentException($"'{value}' is none of: {string.Join(" | ", choices)}");
        }

        private static string Shorten(string html) => html == null ? "" : System.Text.RegularExpressions.Regex.Replace(html, "<[^>]*>|\\s+", " ").Trim();

        /// <summary>The texts a view shows, for one line.</summary>
        private static string Summary(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return "";
            var own = element is Label label ? label.FormattedText?.ToString() ?? label.Text
                : element is Entry entry ? entry.Text
                : element is Editor editor ? editor.Text
                : element is TextCell cell ? cell.Text + (string.IsNullOrEmpty(cell.Detail) ? "" : " | " + cell.Detail)
                : null;
            var texts = new[] { own }.Concat(((IElementController)element).LogicalChildren.Select(Summary));
            return string.Join(" | ", texts.Where(t => !string.IsNullOrWhiteSpace(t)));
        }

        private void WalkList(ListView list)
        {
            ITemplatedItemsList<Cell> templated = list.TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (var group = 0; group < list.TemplatedItems.Count; group++)
                {
                    var cells = (IReadOnlyList<Cell>)templated.GetGroup(group);
                    Line("-- " + Summary(templated.GetGroup(group).HeaderContent) + " --");
                    for (var index = 0; index < cells.Count; index++)
                        WalkCell(list, cells[index], group, index);
                }
            }
            else
            {
                for (var index = 0; index < list.TemplatedItems.Count; index++)
                    WalkCell(list, list.TemplatedItems[index], -1, index);
            }
        }

        private void WalkCell(ListView list, Cell cell, int group, int index)
        {
            Action tap = () =>
            {
                if (group < 0)
                    list.NotifyRowTapped(index, cell);
                else
                    list.NotifyRowTapped(group, index, cell);
            };
            switch (cell)
            {
                case ViewCell viewCell:
                    Number("item: " + Summary(viewCell.View), tap);
                    Walk(viewCell.View, true);
                    break;
                default:
                    Number("item: " + Summary(cell), tap);
                    break;
            }
        }

        private void WalkItems(ItemsView items)
        {
            WalkHeader(items, (items as StructuredItemsView)?.Header);
            var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            var grouped = (items as GroupableItemsView)?.IsGrouped == true;
            if (source.Count == 0 && items.EmptyView != null)
            {
                if (items.EmptyView is View emptyView)
                    Walk(emptyView, false);
                else
                    Line(items.EmptyView.ToString());
            }
            foreach (var entry in source)
            {
                if (grouped)
                {
                    Line("-- " + (((GroupableItemsView)items).GroupHeaderTemplate != null ? Summary(ItemView(items, entry, ((GroupableItemsView)items).GroupHeaderTemplate)) : entry.ToString()) + " --");
                    foreach (var item in (IEnumerable)entry)
                        WalkItem(items, item);
                }
                else
                    WalkItem(items, entry);
            }
            WalkHeader(items, (items as StructuredItemsView)?.Footer);
        }

        /// <summary>A list's header or footer view, joined to the list as a device's renderer does (so it takes the list's binding context).</summary>
        private void WalkHeader(ItemsView items, object header)
        {
            if (!(header is View view))
                return;
            if (view.Parent != items)
            {
                items.AddLogicalChild(view);
                Headless.Enable(view);
            }
            Walk(view, false);
        }

        private void WalkItem(ItemsView items, object item)
        {
            var selectable = items as SelectableItemsView;
            Action tap = null;
            if (selectable?.SelectionMode == SelectionMode.Single)
                tap = () => selectable.SelectedItem = item;
            else if (selectable?.SelectionMode == SelectionMode.Multiple)
                tap = () =>
                {
                    var selected = selectable.SelectedItems.ToList();
                    if (!selected.Remove(item))
                        selected.Add(item);
                    selectable.UpdateSelectedItems(selected);
                };
            if (items.ItemTemplate == null)
            {
                Number("item: " + item, tap);
                return;
            }
            var view = ItemView(items, item, items.ItemTemplate);
            var selectedMark = selectable?.SelectedItem == item || selectable?.SelectedItems?.Contains(item) == true ? " (selected)" : "";
            Number("item: " + Summary(view) + selectedMark, tap);
            Walk(view, true);
        }

        /// <summary>The view an item template makes for an item (that object, not an equal one reloaded), kept while the list shows it.</summary>
        private View ItemView(ItemsView items, object item, DataTemplate template)
        {
            var views = itemViews.GetValue(items, _ => new Dictionary<object, View>(ReferenceEqualityComparer.Instance));
            if (!views.TryGetValue(item, out var view))
            {
                if (template is DataTemplateSelector selector)
                    template = selector.SelectTemplate(item, items);
                var content = template.CreateContent();
                view = content as View ?? (content as ViewCell)?.View;
                view.BindingContext = item;
                view.Parent = items;
                Headless.Enable(view);
                views[item] = view;
            }
            return view;
        }
    }
}
