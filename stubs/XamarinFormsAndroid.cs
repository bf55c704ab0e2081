// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init,
// FormsAppCompatActivity, ViewRenderer and ExportRenderer, with only the members the app calls.
// Xamarin.Forms itself is the real package; this gives it what its Android platform would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class AndroidPlatformServices : IPlatformServices
        {
            // There is one thread here, the one the activity runs on.
            public bool IsInvokeRequired => false;
            /// <summary>
            /// The action runs at once, inside this call, while the real Android platform posts it
            /// to the UI thread's queue to run later.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string RuntimePlatform => Device.Android;
            /// <summary>
            /// The theme is fixed at Light here, while the real platform follows the device's dark
            /// mode setting.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            // The page names only the Large size.
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size == NamedSize.Large ? 22 : 14;

            // No animation, timer, network, storage or native layout is needed by this app.
            public Ticker CreateTicker() => throw new NotSupportedException();
            public string GetHash(string input) => throw new NotSupportedException();
            public string GetMD5Hash(string input) => throw new NotSupportedException();
            public Color GetNamedColor(string name) => throw new NotSupportedException();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => throw new NotSupportedException();
            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
            public void QuitApplication() => throw new NotSupportedException();
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer : IRegisterable
    {
        object Control { get; }
        void SetElement(VisualElement element);
    }

    public class FormsAppCompatActivity : Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        public List<IVisualElementRenderer> Renderers { get; } = new List<IVisualElementRenderer>();

        // Shows the application's main page: each element with a registered renderer gets one.
        protected void LoadApplication(Application application)
        {
            // The real activity builds a native view for every element and shows it. This one only
            // creates renderers for elements that have an exported renderer, and keeps them in
            // Renderers.
            foreach (var element in application.MainPage.Descendants())
            {
                var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element);
                if (renderer is null)
                    continue;
                renderer.SetElement((VisualElement)element);
                Renderers.Add(renderer);
            }
        }
    }

    /// <summary>
    /// These args carry neither OldElement nor NewElement, unlike the real class.
    /// </summary>
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
    }

    public class ViewRenderer<TView, TNativeView> : IVisualElementRenderer where TView : View where TNativeView : class
    {
        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }
        protected Context Context { get; } = Forms.Context;
        object IVisualElementRenderer.Control => Control;

        public void SetElement(VisualElement element)
        {
            Element = (TView)element;
            OnElementChanged(new ElementChangedEventArgs<TView>());
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected void SetNativeControl(TNativeView control) => Control = control;
    }
}
