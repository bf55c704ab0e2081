/*
 * Empty Forms view that marks where the Android renderer places a banner.
 */
using Xamarin.Forms;

namespace BpmMeasure.View
{
    class AdmobBanner : ContentView
    {
        public AdmobBanner()
        {
        }
    }
}
