/*
 * Holds the static kernel, the configuration store and the one cache that every PremiumClient
 * built by the services shares.
 */
using LazyCache;
using Ninject;

namespace Plugin.MtsPremium.App
{
    public static class PluginContext
    {
        public static IKernel Kernel { get; } = new StandardKernel();
        public static Configuration Configuration { get; } = new Configuration();
        public static IAppCache AppCache { get; } = new CachingService();
    }
}
