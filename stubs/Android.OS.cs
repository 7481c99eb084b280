// Stand-in for Mono.Android's Android.OS.Bundle: the saved state an activity is created with (none here).
namespace Android.OS
{
    public class Bundle
    {
    }
}
