// Stand-in for the set-up call that the hidden-string decoder needed before its first use.
// The stand-in decoder needs none, so it sets nothing up.
namespace App.Core
{
    public static class EnvironmentSetup
    {
        public static void Initialize()
        {
        }
    }
}
