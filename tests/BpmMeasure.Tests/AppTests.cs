/*
 * Runs the whole app without a device, through the launcher, and checks it by the text Screen
 * gives: the title, one line per row (caption, two spaces, number), then the buttons. Taps are
 * timed by real Thread.Sleep pauses. Because of that, the tests assert ranges, zero against
 * non-zero, and relations between rows rather than exact tempos.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Gms.Ads;
using BpmMeasure.View;
using BpmMeasure.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace BpmMeasure.Tests
{
    // Each test starts the MainLauncher activity as the launcher does, clicks its buttons and reads its screen.
    public class AppTests
    {
        static Page StartPage()
        {
            Launcher.Start();
            return Application.Current.MainPage;
        }

        /// <summary>
        /// Finds the one screen line that starts with the caption and the two spaces Screen puts
        /// between a row's labels, then parses the rest, so "avg. 8  0" gives 0. Single throws when
        /// no line or more than one line matches.
        /// </summary>
        static uint Row(Page page, string caption) =>
            uint.Parse(Launcher.Screen(page).Single(line => line.StartsWith(caption + "  ")).Substring(caption.Length + 2));

        /// <summary>
        /// The pause makes this tap's interval from the previous tap at least the given time.
        /// </summary>
        static void TapAfter(Page page, int milliseconds)
        {
            Thread.Sleep(milliseconds);
            Launcher.Click(page, "tap");
        }

        [Fact]
        public void Start_ShowsTitleFourRowsAtZeroAndTheButtons()
        {
            var page = StartPage();

            Assert.Equal(
                new[] { "BPM Measure", "BPM 1 tap  0", "avg. 8  0", "avg. 16  0", "avg. 32  0", "[Tap] [RESET]" },
                Launcher.Screen(page));
        }

        [Fact]
        public void Tap_ShowsEachIntervalsTempoAndTheAverageOfEightOnceThereAreEight()
        {
            var page = StartPage();
            Launcher.Click(page, "tap");
            // The first tap has no earlier tap to measure from, so its row still reads 0.
            Assert.Equal(0u, Row(page, "BPM 1 tap"));

            var tempos = new List<uint>();
            for (int i = 0; i < 8; i++)
            {
                // This is checked before each tap. The average of eight stays 0 through seven
                // intervals and appears only with the eighth.
                Assert.Equal(0u, Row(page, "avg. 8"));
                TapAfter(page, 100);
                tempos.Add(Row(page, "BPM 1 tap"));
                Assert.InRange(tempos[i], 100u, 610u);
            }
            // This is integer division of the sum, so tempos summing to 4803 show 600.
            Assert.Equal(tempos.Sum(t => t) / 8, Row(page, "avg. 8"));
            Assert.Equal(0u, Row(page, "avg. 16"));
        }

        [Fact]
        public void Reset_ZeroesAllFourAndTheNextTapStartsTimingAfresh()
        {
            var page = StartPage();
            Launcher.Click(page, "tap");
            for (int i = 0; i < 8; i++)
                TapAfter(page, 20);
            Assert.NotEqual(0u, Row(page, "avg. 8"));

            Launcher.Click(page, "reset");
            Assert.Equal(new[] { "BPM 1 tap  0", "avg. 8  0", "avg. 16  0", "avg. 32  0" }, Launcher.Screen(page).Skip(1).Take(4));

            // After reset, the first tap reads 0 again and only the second gives a tempo. One
            // interval is too few for avg. 8.
            TapAfter(page, 100);
            Assert.Equal(0u, Row(page, "BPM 1 tap"));
            TapAfter(page, 100);
            Assert.NotEqual(0u, Row(page, "BPM 1 tap"));
            Assert.Equal(0u, Row(page, "avg. 8"));
        }

        [Fact]
        public void Tap_TwiceInOneMillisecond_PassesOverTheSecondTap()
        {
            var page = StartPage();
            var viewModel = (MainPageViewModel)page.BindingContext;
            var labels = page.Descendants().OfType<Label>().ToList();
            var tap = page.Descendants().OfType<Button>().Single(button => button.Text == "Tap");
            tap.SendClicked();
            Thread.Sleep(100);
            tap.SendClicked();

            // Taps again at once until one lands in the same millisecond as the tap before it.
            string[] shown;
            do
            {
                shown = labels.Select(label => label.Text).ToArray();
                tap.SendClicked();
            } while (viewModel.Msec != 0);

            // shown was read before the last tap, the one that left Msec at 0, so equal text means
            // that tap changed no label.
            Assert.Equal(shown, labels.Select(label => label.Text));
        }

        [Fact]
        public void Start_GivesThePagesAdmobBannerALoadedAdView()
        {
            var activity = (FormsAppCompatActivity)Launcher.Start();
            var renderer = activity.Renderers.OfType<AdmobBannerRenderer>().Single();

            Assert.Same(Application.Current.MainPage.Descendants().OfType<AdmobBanner>().Single(), renderer.Element);
            // The ad view's context is the started activity itself.
            Assert.Same(activity, renderer.Control.Context);
            Assert.Same(AdSize.Banner, renderer.Control.AdSize);
            Assert.Equal("YOUR_AD_UNIT_ID", renderer.Control.AdUnitId);
            Assert.Equal(new[] { "YOUR_TEST_DEVICE_ID" }, renderer.Control.Request.TestDevices);
        }
    }
}
