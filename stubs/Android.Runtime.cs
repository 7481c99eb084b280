// Stand-in for Mono.Android's Android.Runtime.ResourceIdManager, called by Resource.designer.cs.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // Android renumbers library resource ids here; the stand-in has no libraries, so the ids keep their values.
        public static void UpdateIdValues()
        {
        }
    }
}
