/*
 * Starts the app on MainPage inside a NavigationPage, so later pages can be pushed; the lifecycle
 * overrides do nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrodor
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            MainPage = new NavigationPage(new MainPage());
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
