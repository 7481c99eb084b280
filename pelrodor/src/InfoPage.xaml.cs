/*
 * Builds an info page whose background colour, title-bar binding and navigation setup all come
 * from one Impressum instance, and hides the back button.
 */
using pelrodor.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrodor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPage : ContentPage
    {
        private Impressum impressum = new Impressum();

        public InfoPage()
        {
            NavigationPage.SetHasBackButton(this, false);
            BackgroundColor = Color.FromHex(impressum.BackgroundColor);
            NavigationView navView = new NavigationView(false, true, false) { BindingContext = impressum };
            NavigationPage.SetTitleView(this, navView);

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on each appearance, not just at construction, so navigation setup repeats
            // whenever the page returns to view.
            NavigablePage.SetupNavigation(this, impressum);
        }
    }
}
