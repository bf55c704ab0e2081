/*
 * Starts the app on a MainPage bound to a new MainPageViewModel.
 */
using BpmMeasure.ViewModel;
using Xamarin.Forms;

namespace BpmMeasure
{
    public class App : Application
    {
        public App()
        {
            MainPage = new MainPage { BindingContext = new MainPageViewModel() };
        }
    }
}
