/*
 * Connects a VideoPlayer element to its native view as the renderer's element changes. On each
 * change it removes the old element's PlayRequested handler. A new element gets a VideoView, which
 * is made only the first time, has its video set, is started when AutoPlay is on, and has its
 * handler added. Removing the old handler first stops a released player from still replaying this
 * view.
 */
using System;
using Android.Content;
using Android.Widget;
using FormsVideoLibrary;
using FormsVideoLibrary.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(VideoPlayer), typeof(VideoPlayerRenderer))]

namespace FormsVideoLibrary.Droid
{
    /// <summary>
    /// Plays the VideoPlayer's video, a raw resource of the app named by Path, in an Android VideoView.
    /// </summary>
    public class VideoPlayerRenderer : ViewRenderer<VideoPlayer, VideoView>
    {
        public VideoPlayerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VideoPlayer> args)
        {
            base.OnElementChanged(args);

            if (args.OldElement != null)
            {
                args.OldElement.PlayRequested -= OnPlayRequested;
            }

            if (args.NewElement != null)
            {
                if (Control == null)
                {
                    SetNativeControl(new VideoView(Context));
                }

                Control.SetVideoURI(Android.Net.Uri.Parse("android.resource://" + Context.PackageName + "/raw/" + args.NewElement.Path));
                if (args.NewElement.AutoPlay)
                {
                    Control.Start();
                }

                args.NewElement.PlayRequested += OnPlayRequested;
            }
        }

        void OnPlayRequested(object sender, EventArgs args)
        {
            // Plays the video again from its start.
            Control.SeekTo(0);
            Control.Start();
        }
    }
}
