// Stand-in for the Android phone: it launches the app's launcher activity and shows the page on a text
// screen. Each view that can be tapped is numbered; typing its number taps it. End of input ends the run.
// A VideoPlayer on the page shown gets its renderer from the registrar and shows what its VideoView plays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Widget;
using FormsVideoLibrary;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace StandIn
{
    public class TextScreenDevice
    {
        readonly TextWriter screen;
        readonly List<View> tappable = new List<View>();
        readonly Dictionary<VideoPlayer, IVisualElementRenderer> renderers = new Dictionary<VideoPlayer, IVisualElementRenderer>();

        public FormsAppCompatActivity Activity { get; }
        public NavigationPage Navigation => (NavigationPage)Activity.Application.MainPage;
        public Page Shown { get; private set; }

        public static void Main() => new TextScreenDevice(Console.Out).Run(Console.In);

        public TextScreenDevice(TextWriter screen)
        {
            this.screen = screen;
            var launcher = typeof(TextScreenDevice).Assembly.GetTypes()
                .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Activity = (FormsAppCompatActivity)Activator.CreateInstance(launcher);
            Activity.Create(null);
            ShowCurrentPage();
        }

        public void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (int.TryParse(line.Trim(), out var number) && number >= 1 && number <= tappable.Count)
                    Tap(number);
                else
                    screen.WriteLine($"Type the number of a view to tap it (1 to {tappable.Count}).");
            }
        }

        public void Tap(int number)
        {
            var view = tappable[number - 1];
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                tap.SendTapped(view);
            ShowCurrentPage();
        }

        void ShowCurrentPage()
        {
            var page = Navigation.CurrentPage;
            if (page != Shown)
            {
                Shown?.SendDisappearing();
                // The views of a page that has left the stack let go of it.
                if (Shown != null && !Navigation.Navigation.NavigationStack.Contains(Shown))
                    foreach (var player in Shown.Descendants().OfType<VideoPlayer>())
                        if (renderers.Remove(player, out var renderer))
                            renderer.SetElement(null);
                Shown = page;
                page.SendAppearing();
                // Only VideoPlayers get a renderer here, whereas Xamarin.Forms on Android gives
                // every view on the page its own renderer.
                foreach (var player in page.Descendants().OfType<VideoPlayer>().Where(p => !renderers.ContainsKey(p)))
                {
                    var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(player, Activity);
                    renderer?.SetElement(player);
                    renderers[player] = renderer;
                }
            }
            tappable.Clear();
            screen.WriteLine(new string('-', 60));
            foreach (var line in Lines(NavigationPage.GetTitleView(page)))
                screen.WriteLine("title bar: " + line);
            screen.WriteLine($"page {Hex(page.BackgroundColor)}, bar {Hex(Navigation.BarBackgroundColor)}");
            foreach (var line in Lines(page))
                screen.WriteLine(line);
        }

        // A grid shows a line a row, its cells side by side; any other layout shows its children one under another.
        IEnumerable<string> Lines(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return Enumerable.Empty<string>();
            if (element is Grid grid)
                return grid.Children.Where(c => c.IsVisible).GroupBy(Grid.GetRow).OrderBy(row => row.Key)
                    .Select(row => string.Join(" | ", row.OrderBy(Grid.GetColumn).Select(Inline).Where(s => s != "")));
            if (element is Label || element is Image || element is VideoPlayer || IsTappable(element))
                return new[] { Inline(element) };
            return Children(element).SelectMany(Lines);
        }

        string Inline(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return "";
            string text;
            if (element is Label label)
                text = label.Text;
            else if (element is Image image && image.Source is FileImageSource file)
            {
                var id = ResourceManager.IdFromTitle(file.File);
                text = file.File + (id == 0 ? " (no drawable)" : $" (drawable {id})");
            }
            else if (element is VideoPlayer player)
                text = renderers[player] is ViewRenderer<VideoPlayer, VideoView> renderer ? Playing(renderer.Control) : "video: no renderer";
            else
                text = string.Join(" ", Children(element).Select(Inline).Where(s => s != ""));
            if (!IsTappable(element))
                return text;
            tappable.Add((View)element);
            return $"[{tappable.Count}] {text}";
        }

        static string Playing(VideoView video)
        {
            var calls = video.TakeCalls();
            return $"video {video.Video}: {(video.IsPlaying ? "playing" : "not playing")}" + (calls == "" ? "" : $" (just now: {calls})");
        }

        static bool IsTappable(Element element) => element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        static IEnumerable<Element> Children(Element element) => element == null ? Enumerable.Empty<Element>() : ((IElementController)element).LogicalChildren;

        // Xamarin.Forms writes #AARRGGBB; the screen shows #RRGGBB.
        static string Hex(Color color) => color.IsDefault ? "default" : "#" + color.ToHex().Substring(3);
    }
}
