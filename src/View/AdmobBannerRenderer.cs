/*
 * Android renderer for AdmobBanner that, outside design mode, builds a banner-sized AdView, loads
 * an ad request into it and installs it as the native control.
 */
using Android.Content;
using Android.Gms.Ads;
using BpmMeasure.View;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(AdmobBanner), typeof(AdmobBannerRenderer))]

namespace BpmMeasure.View
{
    class AdmobBannerRenderer : ViewRenderer<AdmobBanner, AdView>
    {
        private string _adUnitID;

        public AdmobBannerRenderer()
        {
            _adUnitID = "YOUR_AD_UNIT_ID";
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AdmobBanner> e)
        {
            base.OnElementChanged(e);
            // The designer gets no native ad view.
            if (DesignMode.IsDesignModeEnabled)
            {
                return;
            }

            // The AdView is built once; later element changes keep the existing control.
            if (Control is null)
            {
                var admobView = new AdView(Context);
                admobView.AdSize = AdSize.Banner; // サイズの指定
                admobView.AdUnitId = _adUnitID; // 広告ユニットIDの指定
                var addRequest = new AdRequest.Builder();
                // Requests from the named device receive test ads instead of live ones.
                addRequest.AddTestDevice("YOUR_TEST_DEVICE_ID"); // 自分のデバイスIDを指定して実機テスト
                admobView.LoadAd(addRequest.Build());

                SetNativeControl(admobView);
            }
        }
    }
}
