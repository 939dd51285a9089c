// Stand-in for the Heyzap ad SDK: there is no ad network. An ad is always available, Fetch has
// nothing to load, and Show plays the ad at once.
namespace Heyzap;

public class HZIncentivizedAd
{
    public delegate void AdDisplayListener(string adState, string adTag);

    /// <summary>Set by the host: the viewer closes the next ad early.</summary>
    public static bool closeNextAdEarly;
    static AdDisplayListener listener;

    public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
    public static bool IsAvailable() { return true; }
    public static void Fetch() { }

    public static void Show()
    {
        string state = closeNextAdEarly ? "incentivized_result_incomplete" : "incentivized_result_complete";
        closeNextAdEarly = false;
        if (listener != null) listener(state, null);
    }
}
