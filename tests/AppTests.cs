/*
 * End-to-end tests of the app's screens: each launches the app on a TextScreenDevice, types view
 * numbers as taps, and checks the last screen printed and the page and stack left behind. The
 * title bar's views are numbered before the page's. So on the main page 1 is info and 2 onward are
 * categories, and on inner pages 1 is back and 2 is home. Expected drawable ids come from the
 * app's generated Drawable class, so each image name must resolve to a real drawable.
 */
using System;
using System.IO;
using System.Linq;
using StandIn;
using Xamarin.Forms;
using Xunit;
using Drawable = pelrodor.Droid.Resource.Drawable;

// The app runs on one stand-in device at a time: Xamarin.Forms keeps the current application in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pelrodor.Tests
{
    // Each test starts the app as Android does (the launcher activity on the stand-in device) and types taps.
    public class AppTests
    {
        static (TextScreenDevice device, string[] screen) Start(params int[] taps)
        {
            var output = new StringWriter();
            var device = new TextScreenDevice(output);
            device.Run(new StringReader(string.Join("\n", taps)));
            // Each screen print starts with a 60-dash rule, so the text after the last one is the
            // final screen, with screen[0] the title bar and screen[1] the colour line.
            var screen = output.ToString().Split(new string('-', 60)).Last();
            return (device, screen.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }

        // Tile i of n should stand in row i / 3, column i % 3.
        static void AssertThreeARow(Page page, int count)
        {
            var tiles = page.Descendants().OfType<Grid>().Where(grid => grid.GestureRecognizers.Any());
            // For 8 tiles this expects (0,0), (0,1), (0,2), (1,0) up to (2,1), with the tapped
            // grids taken in tree order.
            Assert.Equal(Enumerable.Range(0, count).Select(i => (i / 3, i % 3)), tiles.Select(tile => (Grid.GetRow(tile), Grid.GetColumn(tile))));
        }

        [Fact]
        public void Start_ShowsTheCategoriesThreeARowWithOnlyTheInfoButton()
        {
            var (device, screen) = Start();

            Assert.IsType<MainPage>(device.Shown);
            Assert.Equal($"title bar: Válassz! | [1] info.png (drawable {Drawable.info})", screen[0]);
            Assert.Equal("page #006884, bar #006884", screen[1]);
            Assert.Equal($"[2] csaladom.png (drawable {Drawable.csaladom}) Családom | "
                + $"[3] Ehes_vagyok.png (drawable {Drawable.Ehes_vagyok}) Éhes vagyok | "
                + $"[4] Igy_mondom.png (drawable {Drawable.Igy_mondom}) Így mondom", screen[2]);
            AssertThreeARow(device.Shown, 8);
            // Eight categories fill three rows, screen[2] to screen[4], so the logo comes next.
            Assert.Equal($"pelrodor_logo.png (drawable {Drawable.pelrodor_logo})", screen[5]);
        }

        [Fact]
        public void TappingACategory_ShowsItsSignsThreeARowInItsColours()
        {
            var categories = new Repositories.SignRepository().GetSigns().Categories;
            for (int i = 0; i < categories.Count; i++)
            {
                var category = categories[i];
                // Category i is tappable view i + 2, after the info button.
                var (device, screen) = Start(i + 2);

                Assert.Equal(category.ID, ((CategoryPage)device.Shown).category.ID);
                Assert.Equal($"title bar: [1] back.png (drawable {Drawable.back}) | {category.Title} | [2] home.png (drawable {Drawable.home})", screen[0]);
                Assert.Equal($"page {category.SignColor}, bar {category.SignColor}", screen[1]);
                // A count that is not a multiple of three leaves a short last row.
                AssertThreeARow(device.Shown, category.Signs.Count);
                Assert.DoesNotContain(screen, line => line.Contains("no drawable"));
                Assert.All(device.Shown.Descendants().OfType<Image>(), icon => Assert.Equal(Color.FromHex(category.Color), icon.BackgroundColor));
            }
        }

        [Fact]
        public void OpeningASign_PlaysItsVideoByItself()
        {
            // 2 opens the first category, then 3 its first sign, after back and home in the title
            // bar.
            var (device, screen) = Start(2, 3);

            Assert.IsType<SignPage>(device.Shown);
            Assert.Equal($"title bar: [1] back.png (drawable {Drawable.back}) | anya | [2] home.png (drawable {Drawable.home})", screen[0]);
            // The renderer set the video and then started it; TakeCalls empties the log as the
            // line prints.
            Assert.Equal("video android.resource://pelrodor.droid/raw/csaladom_anya: playing (just now: set, start)", screen[2]);
            Assert.Equal($"[3] replay.png (drawable {Drawable.replay})", screen[3]);
        }

        [Fact]
        public void Replay_PlaysTheVideoAgainFromItsStart()
        {
            // The two extra 3s are replay, and each screen shows only calls since the previous
            // one.
            var (_, screen) = Start(2, 3, 3, 3);

            Assert.Equal("video android.resource://pelrodor.droid/raw/csaladom_anya: playing (just now: seek to 0, start)", screen[2]);
        }

        [Fact]
        public void TitleBar_BackPopsOnePage_HomePopsToTheHomePage_InfoPushesTheInfoPage()
        {
            // Back from a sign leaves a stack of two pages.
            var (back, _) = Start(2, 3, 1);
            Assert.IsType<CategoryPage>(back.Shown);
            Assert.Equal(2, back.Navigation.StackDepth);

            var (home, _) = Start(2, 3, 2);
            Assert.IsType<MainPage>(home.Shown);
            Assert.Equal(1, home.Navigation.StackDepth);

            var (info, _) = Start(1);
            Assert.IsType<InfoPage>(info.Shown);
        }

        [Fact]
        public void ComingBack_GivesTheBarThePagesColourAgain()
        {
            var (device, screen) = Start(2, 1);

            Assert.IsType<MainPage>(device.Shown);
            Assert.Equal("page #006884, bar #006884", screen[1]);
        }

        [Fact]
        public void InfoPage_ShowsTheImprint_AndBackReturns()
        {
            var (device, screen) = Start(1);

            Assert.Equal($"title bar: [1] back.png (drawable {Drawable.back}) | Impresszum", screen[0]);
            Assert.Equal("page #006884, bar #006884", screen[1]);
            Assert.Contains("Lóci és Bibe jelel", screen);
            Assert.Contains($"pelrodor_logo.png (drawable {Drawable.pelrodor_logo})", screen);
            Assert.Contains($"website.png (drawable {Drawable.website})", screen);
            Assert.Contains("info@jeleljgyerekekkel.example", screen);

            // On the info page, 1 is the title bar's back button.
            device.Tap(1);
            Assert.IsType<MainPage>(device.Shown);
        }
    }
}
