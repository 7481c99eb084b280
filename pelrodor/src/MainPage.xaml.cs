/*
 * Builds the home screen from sign data loaded once from a repository, which supplies the category
 * list, the hex background colour and the binding context for a title-bar NavigationView showing
 * only its info button. Each category becomes a tappable tile in a three-column grid, and tapping
 * a tile pushes a CategoryPage for that category. Each time the page appears, NavigablePage
 * recolours the application's NavigationPage from the same sign data.
 */
using System;
using pelrodor.Models;
using pelrodor.Repositories;
using Xamarin.Forms;

namespace pelrodor
{
    public partial class MainPage : ContentPage
    {
        readonly ISignRepository signRepository;
        Signs signs;

        /// <summary>
        /// The parameterless constructor uses the concrete SignRepository, while the overload
        /// accepts any ISignRepository.
        /// </summary>
        public MainPage() : this(new SignRepository())
        {
        }
        public MainPage(ISignRepository signRepository)
        {
            NavigationPage.SetHasBackButton(this, false);

            this.signRepository = signRepository;

            signs = signRepository.GetSigns();
            BindingContext = signs.Categories;
            BackgroundColor = Color.FromHex(signs.BackgroundColor);

            var navbar = new NavigationView(false, false, true);
            navbar.BindingContext = signs;
            NavigationPage.SetTitleView(this, navbar);

            // categoriesGrid is only set here from the XAML, so the loop that fills it must come
            // after this call.
            InitializeComponent();

            var row = 0;
            // Categories are placed three per row. For example, with 7 categories, i = 0 fills
            // columns 0 to 2 of row 0, i = 3 fills row 1, and i = 6 puts one tile in column 0 of
            // row 2.
            for(int i = 0; i < signs.Categories.Count; i += 3)
            {
                categoriesGrid.Children.Add(addItem(signs.Categories[i]), 0, row);
                if (i+1 < signs.Categories.Count)
                    categoriesGrid.Children.Add(addItem(signs.Categories[i+1]), 1, row);
                if (i+2 < signs.Categories.Count)
                    categoriesGrid.Children.Add(addItem(signs.Categories[i + 2]), 2, row);
                row++;
            }
        }

        /// <summary>
        /// Each tile stacks four rows in one column: a 110-high icon, a 3-high clipped strip, a
        /// 45-high title and another 3-high strip.
        /// </summary>
        Grid addItem(Category item)
        {
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = 110 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 3 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 45 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 3 });
            grid.Padding = 3;
            grid.RowSpacing = 0;
            grid.ColumnSpacing = 3;

            var icon = new Image()
            {
                Source = item.IconSource,
                BackgroundColor = Color.FromHex(item.Color),
            };
            grid.Children.Add(icon, 0, 0);

            var iconBorder = new StackLayout();
            iconBorder.IsClippedToBounds = true;
            grid.Children.Add(iconBorder, 0, 1);

            var label = new Label()
            {
                Text = item.Title,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Start,
                TextColor = Color.White,
                FontFamily = Device.RuntimePlatform == Device.Android ? "Dosis.ttf#Regular" : "Dosis",
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            grid.Children.Add(label, 0, 2);

            var labelBorder = new StackLayout();
            labelBorder.IsClippedToBounds = true;
            grid.Children.Add(labelBorder, 0, 3);

            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.CommandParameter = item;
            tapGestureRecognizer.Tapped += (sender, args) =>
            {
                // The category is read back from the recognizer's CommandParameter, which assumes
                // this recognizer is the first one on the tile.
                var grd = sender as Grid;
                var tap = grd.GestureRecognizers[0] as TapGestureRecognizer;
                var itm = tap.CommandParameter as Category;
                Navigation.PushAsync(new CategoryPage(itm));
            };
            grid.GestureRecognizers.Add(tapGestureRecognizer);

            return grid;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            NavigablePage.SetupNavigation(this, signs);
        }
    }

    public class NavigablePage
    {
        public static void SetupNavigation(ContentPage page, INavigable navigable)
        {
            // This is a direct cast, so the null check only covers a missing main page. A main
            // page of another type throws instead.
            var navigation = (NavigationPage)Application.Current.MainPage;
            if (navigation != null)
            {
                // The page background and the navigation bar take the same colour.
                navigation.BackgroundColor = Color.FromHex(navigable.BackgroundColor);
                navigation.BarBackgroundColor = Color.FromHex(navigable.BackgroundColor);
            }

            NavigationPage.SetHasBackButton(page, false);
        }
    }
}
