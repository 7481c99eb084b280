/*
 * Declares a video view whose Path and AutoPlay are bindable properties. Both bind two-way by
 * default, and AutoPlay starts as true.
 */
using System;
using Xamarin.Forms;

namespace FormsVideoLibrary
{
    public class VideoPlayer : View
    {
        public static readonly BindableProperty PathProperty =
            BindableProperty.Create(nameof(Path), typeof(string), typeof(VideoPlayer), null, BindingMode.TwoWay);

        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(VideoPlayer), true, BindingMode.TwoWay);

        public event EventHandler PlayRequested;            

        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        /// <summary>
        /// Play starts nothing itself; it only raises PlayRequested, and does nothing if no handler
        /// is attached.
        /// </summary>
        public void Play() => PlayRequested?.Invoke(this, EventArgs.Empty);
    }
}
