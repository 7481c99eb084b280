// Stand-in for Mono.Android's Android.Content.Context: the app's package name.
namespace Android.Content
{
    public class Context
    {
        public string PackageName => GetType().Assembly.GetName().Name.ToLowerInvariant();
    }
}
