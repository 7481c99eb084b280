// Stand-in for Mono.Android's Android.Widget.VideoView: it plays nothing, but records the video it was given,
// whether it is playing, and each start and seek, for the screen to print.
using System.Collections.Generic;
using Android.Content;
using Android.Net;

namespace Android.Widget
{
    public class VideoView
    {
        readonly List<string> calls = new List<string>();

        public VideoView(Context context)
        {
        }

        public Uri Video { get; private set; }
        public bool IsPlaying { get; private set; }

        public void SetVideoURI(Uri uri)
        {
            Video = uri;
            IsPlaying = false;
            calls.Add("set");
        }

        public void Start()
        {
            IsPlaying = true;
            calls.Add("start");
        }

        public void SeekTo(int msec) => calls.Add("seek to " + msec);

        // The calls made since the last time this was asked.
        public string TakeCalls()
        {
            var text = string.Join(", ", calls);
            calls.Clear();
            return text;
        }
    }
}
