// Stand-in for System.Web.Optimization, which no registry serves: the bundle table that
// Global.asax.cs registers. The project has no scripts or styles to bundle.
namespace System.Web.Optimization
{
    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }

    public class BundleCollection
    {
        public void RegisterTemplateBundles() { }
    }
}
