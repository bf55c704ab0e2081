/*
 * A Xamarin.Forms content page whose layout comes from its XAML markup.
 */
namespace BpmMeasure {
    using Xamarin.Forms;

    public partial class MainPage : global::Xamarin.Forms.ContentPage {

        public MainPage() {
            // Builds the XAML-declared controls, so it must run before they are used.
            this.InitializeComponent();
        }
    }
}
