/*
 * Android entry activity that sets the tab and toolbar layouts, initialises Xamarin.Forms and
 * loads the shared App; rotation and resize do not recreate the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;

namespace BpmMeasure.Droid
{
    [Activity(Label = "BpmMeasure", Icon = "@mipmap/icon", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            base.OnCreate(bundle);
            // Forms must be initialised before the App is constructed and loaded.
            global::Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());
        }

    }
}
