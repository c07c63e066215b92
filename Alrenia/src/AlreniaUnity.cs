/*
 * Exposes one shared IAlrenia instance through static members and hands explicit setup and
 * teardown straight to AlreniaSingleton.
 */
using Alrenia.Configuration;
using Alrenia.Internal;

namespace Alrenia
{
    public static class AlreniaUnity
    {
        public static IAlrenia Instance => AlreniaSingleton.s_Instance;

        public static bool ExplicitInitialize(IConfigurationProvider configurationProvider)
        {
            return AlreniaSingleton.ExplicitInitialize(configurationProvider);
        }

        public static void ExplicitDestroy()
        {
            AlreniaSingleton.ExplicitDestroy();
        }
    }
}
