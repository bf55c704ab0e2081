// Stand-in for Android (Mono.Android): only the types that MainActivity and the renderers name.
// There is no Android here; the launcher (Launcher.cs) plays the host that starts the activity.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.Content
{
    public class Context
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    // MainActivity imports this namespace; the attribute is what keeps it in existence here.
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        // What the host calls to start the activity.
        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
    }
}
