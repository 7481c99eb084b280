/*
 * Shows one sign's video on a page colored by its category, and a tap starts playback. The title
 * bar is a NavigationView bound to the sign. Navigation is set up again each time the page
 * appears, using the stored sign.
 */
using FormsVideoLibrary;
using pelrodor.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrodor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignPage : ContentPage
    {
        private Sign sign;

        public SignPage(Sign sign)
        {
            // These title-bar settings are applied before InitializeComponent, and the page's own
            // back button is hidden.
            NavigationPage.SetHasBackButton(this, false);
            this.sign = sign;
            BindingContext = sign;
            NavigationView navigationView = new NavigationView(true, true, false);
            navigationView.BindingContext = sign;
            NavigationPage.SetTitleView(this, navigationView);
            // Uses the category's SignColor, for example "#006884".
            BackgroundColor = Color.FromHex(sign.BackgroundColor);
            InitializeComponent();

            // This must come after InitializeComponent, because videoPlayer is created there.
            videoPlayer.BackgroundColor = Color.FromHex(sign.BackgroundColor);
        }


        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            videoPlayer.Play();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            NavigablePage.SetupNavigation(this, sign);
        }
    }
}
