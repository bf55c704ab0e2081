using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace BpmMeasure.Tests
{
    // Each test starts the MainLauncher activity as the launcher does and reads its screen.
    public class AppTests
    {
        static Page StartPage()
        {
            Launcher.Start();
            return Application.Current.MainPage;
        }

        [Fact]
        public void Start_ShowsTitleFourRowsAtZeroAndTheButtons()
        {
            var page = StartPage();

            Assert.Equal(
                new[] { "BPM Measure", "BPM 1 tap  0", "avg. 8  0", "avg. 16  0", "avg. 32  0", "[Tap] [RESET]" },
                Launcher.Screen(page));
        }
    }
}
