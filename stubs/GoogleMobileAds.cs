// Stand-in for Google Mobile Ads (Android.Gms.Ads): the members AdmobBannerRenderer calls.
// It contacts no server: LoadAd keeps the request it is given.
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Ads
{
    public class AdView
    {
        public AdView(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        /// <summary>
        /// This stub lets AdSize and AdUnitId be set any number of times, while the real AdView
        /// throws if either is set a second time.
        /// </summary>
        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public AdRequest Request { get; private set; }

        public void LoadAd(AdRequest request) => Request = request;

        public override string ToString() =>
            $"AdView {AdSize}, ad unit {AdUnitId}, request with test devices {string.Join(", ", Request.TestDevices)}";
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        private AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }

        public override string ToString() => $"{Width}x{Height}";
    }

    public class AdRequest
    {
        private AdRequest(IReadOnlyList<string> testDevices)
        {
            TestDevices = testDevices;
        }

        public IReadOnlyList<string> TestDevices { get; }

        public class Builder
        {
            private readonly List<string> _testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                _testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => new AdRequest(_testDevices.ToArray());
        }
    }
}
