// Stand-in for Mono.Android's Android.Net.Uri: a URI kept as the string it was parsed from.
namespace Android.Net
{
    public class Uri
    {
        readonly string uriString;

        Uri(string uriString) => this.uriString = uriString;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => uriString;
    }
}
