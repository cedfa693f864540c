/*
 * Keeps one static ResourceManager for the chosen language and looks up localized strings by key.
 * GetString builds that manager on first use from Current_Lan.
 */
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace WISE_Utility.LanResource
{
public class Locale
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void change_Locale(Language Lan_now)
    {
        ResourceManager resourceManager;
        Current_Lan = Lan_now;
        switch (Lan_now)
        {
            // Any value outside the three named members also falls to the English resources, so
            // resourceManager is always assigned before use.
            case Language.en_US:
            default:
                {
                    resourceManager = new ResourceManager("WISE_Utility.LanResource.en_US", Assembly.GetExecutingAssembly());
                    break;
                }

            case Language.zh_TW:
                {
                    resourceManager = new ResourceManager("WISE_Utility.LanResource.zh_TW", Assembly.GetExecutingAssembly());
                    break;
                }

            case Language.zh_SC:
                {
                    resourceManager = new ResourceManager("WISE_Utility.LanResource.zh_SC", Assembly.GetExecutingAssembly());
                    break;
                }
        }
        resManager = resourceManager;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetString(string key)
    {
        if (resManager == null)
        {
            // If change_Locale was never called, Current_Lan still holds its default, en_US, the
            // enum's first member.
            change_Locale(Current_Lan);
        }
        // ResourceManager.GetString returns null when the key is absent.
        return resManager.GetString(key);
    }

    public enum Language
    {
        en_US,
        zh_TW,
        zh_SC
    }

    /// <summary>
    /// Null until change_Locale first runs, and replaced on each later call.
    /// </summary>
    private static ResourceManager resManager;
    public static Language Current_Lan;
}
}
