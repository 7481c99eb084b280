/*
 * Title-bar control with home, back and info images, each shown only when its constructor flag is
 * true. Taps pop to the root page, pop one page, or push an InfoPage on the hosting navigation
 * stack.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrodor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationView : ContentView
    {
        /// <summary>
        /// All flags default to false, so a call with no arguments shows none of the three images.
        /// </summary>
        public NavigationView(bool isHome = false, bool isBack = false, bool isInfo = false)
        {
            InitializeComponent();

            imgHome.IsVisible = isHome;
            imgBack.IsVisible = isBack;
            imgInfo.IsVisible = isInfo;
        }

        void TapGestureRecognizer_HomeTapped(object sender, EventArgs e)
        {
            Navigation.PopToRootAsync();
        }

        void TapGestureRecognizer_BackTapped(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        void TapGestureRecognizer_InfoTapped(object sender, EventArgs e)
        {
            Navigation.PushAsync(new InfoPage());
        }
    }
}
