// Stand-in for the phone: it plays the platform head and Xamarin.Forms' renderers. It starts the
// app, shows its pages as text, sends them Appearing and Disappearing, answers alerts and action
// sheets, runs the long-running task on the platform's messages, and carries out the commands
// tap, type, scan, scroll, refresh, back, online, offline, sleep, resume and wait.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Plugin.Connectivity;
using ValdeDor.BackgroundProccess;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing.Net.Mobile.Forms;

namespace ValdeDor.Phone
{
    public class Phone : IDisposable
    {
        /// <summary>
        /// How long the screen must stay still, with no request in flight, before a command counts
        /// as done.
        /// </summary>
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(600);

        readonly MainLoop _loop = new MainLoop();
        readonly List<object> _dialogs = new List<object>();
        readonly Stopwatch _clock = Stopwatch.StartNew();
        readonly Timer _refresh;
        readonly TextWriter _output;
        Page _shown;
        Page _shownTab;
        string _screen = "";
        TimeSpan _lastChange;
        TimeSpan _lastRefresh;
        CancellationTokenSource _counter;

        public App App { get; private set; }

        public Phone(TextWriter output = null)
        {
            _output = output ?? Console.Out;
            HttpWatch.Start();
            _loop.Invoke(() =>
            {
                Device.PlatformServices = new PhonePlatformServices(_loop);
                Device.Info = new PhoneDeviceInfo();
                DependencyService.Register<ISystemResourcesProvider, PhoneSystemResources>();

                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => Show(args));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => Show(args));
                MessagingCenter.Subscribe<StartLongRunningTaskMessage>(this, "StartLongRunningTaskMessage", async message =>
                {
                    _counter = new CancellationTokenSource();
                    _output.WriteLine("[phone] long-running task started");
                    try
                    {
                        await new TaskCounter().RunCounter(_counter.Token);
                    }
                    catch (OperationCanceledException)
                    {
                        _output.WriteLine("[phone] long-running task cancelled");
                        Device.BeginInvokeOnMainThread(() => MessagingCenter.Send(new CancelledMessage(), "CancelledMessage"));
                    }
                });
                MessagingCenter.Subscribe<StopLongRunningTaskMessage>(this, "StopLongRunningTaskMessage", message => _counter?.Cancel());

                // As a platform head does: create the app and start it.
                App = new App();
                App.SendStart();
                return 0;
            });
            // The screen is redrawn only by polling every 100 ms, whereas real Xamarin.Forms
            // renderers update when a property changes.
            _refresh = new Timer(_ => _loop.Post(__ => Refresh(), null), null, 0, 100);
            Settle();
        }

        /// <summary>
        /// The screen as it stands now.
        /// </summary>
        public string Screen => _loop.Invoke(Render);

        public T Invoke<T>(Func<T> function) => _loop.Invoke(function);

        /// <summary>
        /// Carries out one command line and waits until the app has settled.
        /// </summary>
        public void Execute(string line)
        {
            var space = line.IndexOf(' ');
            var command = (space < 0 ? line : line.Substring(0, space)).Trim().ToLowerInvariant();
            var argument = space < 0 ? "" : line.Substring(space + 1).Trim();
            _lastChange = _clock.Elapsed;
            string answer;
            switch (command)
            {
                case "wait":
                    Thread.Sleep(TimeSpan.FromSeconds(double.Parse(argument, System.Globalization.CultureInfo.InvariantCulture)));
                    answer = null;
                    break;
                case "scan":
                    answer = Scan(argument);
                    break;
                case "online":
                case "offline":
                    answer = _loop.Invoke(() =>
                    {
                        CrossConnectivity.Current.IsConnected = command == "online";
                        return (string)null;
                    });
                    break;
                default:
                    answer = _loop.Invoke(() => Run(command, argument));
                    break;
            }
            if (answer != null)
                _output.WriteLine("[phone] " + answer);
            Settle();
        }

        string Run(string command, string argument)
        {
            var page = Current;
            switch (command)
            {
                case "tap":
                    var target = Tappables().FirstOrDefault(t => string.Equals(t.Item1, argument, StringComparison.OrdinalIgnoreCase))
                        ?? Tappables().FirstOrDefault(t => t.Item1.IndexOf(argument, StringComparison.OrdinalIgnoreCase) >= 0);
                    if (target == null)
                        return "nothing to tap: " + argument;
                    target.Item2();
                    return null;
                case "type":
                    var input = Views(page).OfType<InputView>().FirstOrDefault();
                    if (input == null)
                        return "nothing to type into";
                    input.Text = argument;
                    return null;
                case "scroll":
                    var list = Views(page).OfType<ListView>().FirstOrDefault();
                    var last = list == null ? null : Rows(list).LastOrDefault();
                    if (last == null)
                        return "nothing to scroll";
                    // Only the last row gets SendCellAppearing, so one scroll jumps straight to
                    // the end. A real ListView renderer raises ItemAppearing for each row as it
                    // comes into view, the rows in between included.
                    list.SendCellAppearing(last.Cell);
                    return null;
                case "refresh":
                    var refreshable = Views(page).OfType<ListView>().FirstOrDefault(l => l.IsPullToRefreshEnabled);
                    if (refreshable == null)
                        return "nothing to refresh";
                    refreshable.SendRefreshing();
                    return null;
                case "back":
                    object dialog;
                    lock (_dialogs)
                        dialog = _dialogs.FirstOrDefault();
                    if (dialog != null)
                    {
                        Answer(dialog, null);
                        return null;
                    }
                    return App.MainPage.SendBackButtonPressed() ? null : "already at the first page";
                case "sleep":
                    App.SendSleep();
                    return null;
                case "resume":
                    App.SendResume();
                    return null;
                default:
                    return "unknown command: " + command;
            }
        }

        /// <summary>
        /// The camera, held over a code, reads it as soon as the scanner scans.
        /// </summary>
        string Scan(string text)
        {
            var limit = _clock.Elapsed + TimeSpan.FromSeconds(5);
            while (true)
            {
                var scanned = _loop.Invoke(() =>
                {
                    var scanner = Views(Current).OfType<ZXingScannerView>().FirstOrDefault();
                    if (scanner == null || !scanner.IsScanning)
                        return scanner == null ? (bool?)null : false;
                    // The result is built from the given text and is always marked QR_CODE, with
                    // no raw bytes or result points, unlike a result decoded from the camera.
                    scanner.RaiseScanResult(new ZXing.Result(text, null, null, ZXing.BarcodeFormat.QR_CODE));
                    return true;
                });
                if (scanned == true)
                    return null;
                if (scanned == null || _clock.Elapsed > limit)
                    return scanned == null ? "no camera on this page" : "the camera is not scanning";
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Waits until the screen has stayed the same for a while, with no request in flight or
        /// just answered, and the main thread free to refresh the screen.
        /// </summary>
        void Settle()
        {
            var limit = _clock.Elapsed + TimeSpan.FromSeconds(20);
            while (_clock.Elapsed < limit &&
                   (HttpWatch.InFlight > 0 || Stopwatch.GetElapsedTime(HttpWatch.LastAnswer) < Quiet ||
                    _clock.Elapsed - _lastChange < Quiet || _clock.Elapsed - _lastRefresh > TimeSpan.FromMilliseconds(300)))
                Thread.Sleep(50);
        }

        void Show(object dialog)
        {
            lock (_dialogs)
                _dialogs.Add(dialog);
        }

        void Answer(object dialog, string button)
        {
            lock (_dialogs)
                _dialogs.Remove(dialog);
            if (dialog is AlertArguments alert)
                alert.SetResult(button != null && button == alert.Accept);
            else
                ((ActionSheetArguments)dialog).SetResult(button ?? ((ActionSheetArguments)dialog).Cancel);
        }

        /// <summary>
        /// The page on screen: the top modal page, or the current page of the navigation.
        /// </summary>
        Page Current
        {
            get
            {
                var navigation = App.MainPage.Navigation;
                return navigation.ModalStack.LastOrDefault() ?? (App.MainPage as NavigationPage)?.CurrentPage ?? App.MainPage;
            }
        }

        /// <summary>
        /// Follows the pages as they come and go, then prints the screen when it changed.
        /// </summary>
        void Refresh()
        {
            _lastRefresh = _clock.Elapsed;
            string screen;
            try
            {
                Follow();
                screen = Render();
            }
            catch (Exception)
            {
                // The app changed a page or a list while it was read; the next refresh reads it again.
                return;
            }
            if (screen == _screen)
                return;
            _screen = screen;
            _lastChange = _clock.Elapsed;
            _output.WriteLine(new string('-', 60));
            _output.Write(screen);
        }

        /// <summary>
        /// Sends Appearing and Disappearing as pages and tabs come and go, and lets the pages
        /// shown reach the platform (alerts, action sheets).
        /// </summary>
        void Follow()
        {
            var page = Current;
            var tab = (page as TabbedPage)?.CurrentPage;
            if (page != _shown)
            {
                _shown?.SendDisappearing();
                _shown = page;
                _shownTab = tab;
                page.IsPlatformEnabled = true;
                foreach (var child in (page as TabbedPage)?.Children ?? Enumerable.Empty<Page>())
                    child.IsPlatformEnabled = true;
                page.SendAppearing();
            }
            else if (tab != _shownTab)
            {
                _shownTab?.SendDisappearing();
                _shownTab = tab;
                tab?.SendAppearing();
            }
        }

        string Render()
        {
            var text = new StringBuilder();
            var page = Current;
            text.AppendLine("== " + (string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title) + " ==");
            var tabbed = page as TabbedPage;
            if (tabbed != null)
                text.AppendLine("Tabs: " + string.Join("  ", tabbed.Children.Select(c => c == tabbed.CurrentPage ? "[" + c.Title + "]" : c.Title)));
            var toolbar = ToolbarItems(page).Select(i => "[" + i.Text + (i.IconImageSource is FileImageSource icon ? " (" + icon.File + ")" : "") + "]");
            if (toolbar.Any())
                text.AppendLine("Toolbar: " + string.Join(" ", toolbar));
            var content = (tabbed?.CurrentPage ?? page) as ContentPage;
            if (content?.Content != null)
                RenderView(content.Content, text);
            object[] dialogs;
            lock (_dialogs)
                dialogs = _dialogs.ToArray();
            foreach (var dialog in dialogs)
            {
                if (dialog is AlertArguments alert)
                    text.AppendLine("!! " + alert.Title + ": " + alert.Message + "  " + string.Join(" ", new[] { alert.Accept, alert.Cancel }.Where(b => b != null).Select(b => "[" + b + "]")));
                else if (dialog is ActionSheetArguments sheet)
                    text.AppendLine("!! " + sheet.Title + "  " + string.Join(" ", sheet.Buttons.Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(b => b != null).Select(b => "[" + b + "]")));
            }
            return text.ToString();
        }

        static void RenderView(Element element, StringBuilder text)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label:
                    text.AppendLine(label.GestureRecognizers.Count > 0 ? "{" + LabelText(label) + "}" : LabelText(label));
                    break;
                case Button button:
                    text.AppendLine("[" + button.Text + "]" + (button.IsEnabled ? "" : " (disabled)"));
                    break;
                case SearchBar search:
                    text.AppendLine("Search: <" + (search.Text ?? "") + "> (" + search.Placeholder + ")");
                    break;
                case Entry entry:
                    text.AppendLine("Entry: <" + (entry.Text ?? "") + "> (" + entry.Placeholder + ")");
                    break;
                case ProgressBar progress:
                    text.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Progress: {0:0.0} %", progress.Progress * 100));
                    break;
                case ZXingScannerView scanner:
                    text.AppendLine(scanner.IsScanning ? "(camera scanning)" : "(camera paused)");
                    break;
                case ListView list:
                    if (list.IsRefreshing)
                        text.AppendLine("(refreshing)");
                    foreach (var row in Rows(list))
                        text.AppendLine(row.IsHeader ? "# " + row.Text : "  - " + row.Text);
                    break;
                default:
                    foreach (var child in ((IElementController)element).LogicalChildren)
                        RenderView(child, text);
                    break;
            }
        }

        static string LabelText(Label label)
        {
            var text = label.Text ?? label.FormattedText?.ToString() ?? "";
            return label.FontAttributes.HasFlag(FontAttributes.Bold) ? "*" + text + "*" : text;
        }

        class Row
        {
            public Cell Cell;
            public bool IsHeader;
            public int Group;
            public int Index;
            public string Text;
        }

        /// <summary>
        /// The rows of a list as its renderer would make them, group headers included.
        /// </summary>
        static IEnumerable<Row> Rows(ListView list)
        {
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            var rows = new List<Row>();
            if (!list.IsGroupingEnabled)
            {
                for (int i = 0; i < items.Count; i++)
                    rows.Add(new Row { Cell = items[i], Index = i, Text = CellText(items[i]) });
                return rows;
            }
            for (int g = 0; g < items.Count; g++)
            {
                var group = items.GetGroup(g);
                rows.Add(new Row { Cell = group.HeaderContent, IsHeader = true, Group = g, Text = CellText(group.HeaderContent) });
                for (int i = 0; i < group.Count; i++)
                    rows.Add(new Row { Cell = group[i], Group = g, Index = i, Text = CellText(group[i]) });
            }
            return rows;
        }

        static string CellText(Cell cell)
        {
            switch (cell)
            {
                case TextCell textCell:
                    return string.IsNullOrEmpty(textCell.Detail) ? textCell.Text : textCell.Text + " | " + textCell.Detail;
                case ViewCell viewCell:
                    var parts = new StringBuilder();
                    RenderView(viewCell.View, parts);
                    return string.Join(" | ", parts.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
                default:
                    return cell?.ToString();
            }
        }

        /// <summary>
        /// The toolbar shows the page's items, and those of its current tab.
        /// </summary>
        static IEnumerable<ToolbarItem> ToolbarItems(Page page)
        {
            var items = page.ToolbarItems.AsEnumerable();
            if (page is TabbedPage tabbed && tabbed.CurrentPage != null)
                items = items.Concat(tabbed.CurrentPage.ToolbarItems);
            return items;
        }

        /// <summary>
        /// What the user can tap, by its text: the open dialog's buttons alone, or else the
        /// toolbar, the tabs, the buttons, the labels with a tap gesture and the list rows.
        /// </summary>
        IEnumerable<Tuple<string, Action>> Tappables()
        {
            object dialog;
            lock (_dialogs)
                dialog = _dialogs.FirstOrDefault();
            if (dialog is AlertArguments alert)
            {
                foreach (var button in new[] { alert.Accept, alert.Cancel }.Where(b => b != null))
                    yield return Tappable(button, () => Answer(alert, button));
                yield break;
            }
            if (dialog is ActionSheetArguments sheet)
            {
                foreach (var button in sheet.Buttons.Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(b => b != null))
                    yield return Tappable(button, () => Answer(sheet, button));
                yield break;
            }
            var page = Current;
            foreach (var item in ToolbarItems(page).Where(i => i.Text != null))
                yield return Tappable(item.Text, () => ((IMenuItemController)item).Activate());
            if (page is TabbedPage tabbed)
                foreach (var tab in tabbed.Children)
                    yield return Tappable(tab.Title, () => tabbed.CurrentPage = tab);
            foreach (var view in Views(page))
            {
                if (view is Button button && button.IsEnabled)
                    yield return Tappable(button.Text, () => button.SendClicked());
                else if (view is Label label && label.GestureRecognizers.Count > 0)
                    yield return Tappable(label.Text, () =>
                    {
                        foreach (var tap in label.GestureRecognizers.OfType<TapGestureRecognizer>())
                            tap.SendTapped(label);
                    });
                else if (view is ListView list)
                    foreach (var row in Rows(list).Where(r => !r.IsHeader))
                        yield return Tappable(row.Text, () =>
                        {
                            if (list.IsGroupingEnabled)
                                list.NotifyRowTapped(row.Group, row.Index, row.Cell);
                            else
                                list.NotifyRowTapped(row.Index, row.Cell);
                        });
            }
        }

        static Tuple<string, Action> Tappable(string text, Action action) =>
            Tuple.Create(text ?? "", action);

        /// <summary>
        /// The visible views of the page on screen (its current tab for a tabbed page), outside
        /// the rows of its lists.
        /// </summary>
        static IEnumerable<View> Views(Page page)
        {
            var content = ((page as TabbedPage)?.CurrentPage ?? page) as ContentPage;
            return content?.Content == null ? Enumerable.Empty<View>() : Descendants(content.Content);
        }

        static IEnumerable<View> Descendants(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            if (element is View view)
                yield return view;
            if (element is ListView)
                yield break;
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var descendant in Descendants(child))
                    yield return descendant;
        }

        public void Dispose()
        {
            _refresh.Dispose();
            _loop.Invoke(() =>
            {
                _counter?.Cancel();
                MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
                MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
                MessagingCenter.Unsubscribe<StartLongRunningTaskMessage>(this, "StartLongRunningTaskMessage");
                MessagingCenter.Unsubscribe<StopLongRunningTaskMessage>(this, "StopLongRunningTaskMessage");
                return 0;
            });
            _loop.Stop();
        }
    }
}
