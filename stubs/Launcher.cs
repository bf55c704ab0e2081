// The launcher: stands in for the Android host's part. It finds the activity marked MainLauncher,
// creates and starts it, prints the screen, then clicks the button each input line names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

static class Launcher
{
    static void Main()
    {
        var activity = (FormsAppCompatActivity)Start();
        foreach (var renderer in activity.Renderers)
            Console.WriteLine($"{renderer.GetType().Name}: {renderer.Control}");
        var page = Application.Current.MainPage;
        Print(page);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (Click(page, line))
                Print(page);
            else
                Console.WriteLine($"no button named \"{line.Trim()}\"");
        }
    }

    internal static Activity Start()
    {
        var type = typeof(Launcher).Assembly.GetTypes()
            .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        var activity = (Activity)Activator.CreateInstance(type);
        activity.PerformCreate(null);
        return activity;
    }

    // The labels a line per row, then the buttons.
    internal static IEnumerable<string> Screen(Page page) =>
        page.Descendants().OfType<Label>()
            .GroupBy(label => (label.Parent, Grid.GetRow(label)))
            .Select(row => string.Join("  ", row.Select(label => label.Text)))
            .Append(string.Join(" ", page.Descendants().OfType<Button>().Select(button => $"[{button.Text}]")));

    // Clicks the button whose text is the given one, in any case, as a touch does.
    internal static bool Click(Page page, string text)
    {
        var button = page.Descendants().OfType<Button>()
            .FirstOrDefault(b => string.Equals(b.Text, text.Trim(), StringComparison.OrdinalIgnoreCase));
        button?.SendClicked();
        return button != null;
    }

    static void Print(Page page)
    {
        foreach (var line in Screen(page))
            Console.WriteLine(line);
        Console.WriteLine();
    }
}
