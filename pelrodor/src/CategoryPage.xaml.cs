/*
 * Shows one category's signs as a three-column grid of tappable tiles, and tapping a tile pushes a
 * SignPage for that sign. The constructor sets the title view and background, runs
 * InitializeComponent, then fills signsGrid row by row. OnAppearing hands the page and category to
 * NavigablePage.SetupNavigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using pelrodor.Models;


namespace pelrodor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CategoryPage : ContentPage
    {

        public Category category;

        public CategoryPage(Category category)
        {
            NavigationPage.SetHasBackButton(this, false);
            this.category = category;
            // XAML bindings on this page resolve against the page itself, while the title view
            // below is bound to the category.
            this.BindingContext = this;
            var navView = new NavigationView(isHome: true,isBack : true,isInfo : false);
            navView.BindingContext = category;
            NavigationPage.SetTitleView(this,navView);
            BackgroundColor = Color.FromHex(category.BackgroundColor);

            // signsGrid comes from the XAML, so it can only be filled after this call.
            InitializeComponent();

            int rows = 0;

            // Each pass fills one row with up to three signs: with 7 signs, i takes 0, 3 and 6,
            // giving rows 0 to 2, and row 2 holds only Signs[6].
            for (int i = 0, max = this.category.Signs.Count; i < max; i += 3)
            {
                signsGrid.Children.Add(addItem(this.category.Signs[i]), 0, rows);
                // These checks stop the last row reading past the list when the count is not a
                // multiple of three; with no signs the loop never runs.
                if (i + 1 < max)
                {
                    signsGrid.Children.Add(addItem(this.category.Signs[i+1]), 1, rows);
                }
                if (i + 2 < max)
                {
                    signsGrid.Children.Add(addItem(this.category.Signs[i+2]), 2, rows);
                }

                rows += 1;
            }

        }

        /// <summary>
        /// Builds one tile with four rows: a 110-high icon on the category colour, a 3-high clipped
        /// spacer, a 45-high title, and another 3-high spacer.
        /// </summary>
        private Grid addItem(Sign item)
        {
            var grid = new Grid();    

            grid.RowDefinitions.Add(new RowDefinition{Height = new GridLength(110)});
            grid.RowDefinitions.Add(new RowDefinition{Height = new GridLength(3)});
            grid.RowDefinitions.Add(new RowDefinition{Height = new GridLength(45)});
            grid.RowDefinitions.Add(new RowDefinition{Height = new GridLength(3)});
            grid.Padding = new Thickness(3);
            grid.RowSpacing = 0;
            grid.ColumnSpacing = 3;

            var image = new Image{Source = item.SignIconSource,BackgroundColor = Color.FromHex(category.Color)};            
            grid.Children.Add(image,0,0);

            var iconBorder = new StackLayout{IsClippedToBounds = true};
            grid.Children.Add(iconBorder,0,1);

            var label = new Label
            {
                Text = item.Title,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Start,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize ( NamedSize.Medium , typeof(Label) ),
                FontFamily = Device.RuntimePlatform == Device.Android ? "Dosis.ttf#Regular" : "Dosis"
            };

            grid.Children.Add(label , 0 , 2 );

            var labelBorder = new StackLayout{IsClippedToBounds = true};
            grid.Children.Add(labelBorder,0,3);

            var tapGesture = new TapGestureRecognizer { CommandParameter = item };
            tapGesture.Tapped += (sender, args) =>
            {
                // The sign is read back from the first recognizer on the tapped grid, which is the
                // one added below.
                var sign = ((sender as Grid).GestureRecognizers[0] as TapGestureRecognizer).CommandParameter as Sign;
                Navigation.PushAsync( new SignPage ( sign) );
            };
            grid.GestureRecognizers.Add( tapGesture ) ; 
            return grid;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            NavigablePage.SetupNavigation(this , category);
        }
    }
}
