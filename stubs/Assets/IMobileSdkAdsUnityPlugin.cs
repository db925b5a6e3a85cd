// Stand-in for the i-mobile ads SDK plugin (IMobileSdkAdsUnityPlugin): no network; keeps the registered spots and the banner views and whether they show.
using System.Collections.Generic;

public static class IMobileSdkAdsUnityPlugin
{
    public enum ImobileSdkAdsInlineAdOrientation { Portrait }

    public enum AdType { AdTypeBanner }

    public enum AdAlignPosition { Center }

    public enum AdValignPosition { Bottom }

    static readonly HashSet<string> registered = new HashSet<string>();
    static readonly Dictionary<int, bool> views = new Dictionary<int, bool>();
    static int nextViewId = 1;

    public static ImobileSdkAdsInlineAdOrientation inlinieAdOrientation { get; set; }

    // Stand-in: views made by show() so far, and whether any view is visible now.
    public static int ShownCount;

    public static bool BannerVisible
    {
        get { return views.ContainsValue(true); }
    }

    public static void registerInline(string publisherId, string mediaId, string spotId)
    {
        registered.Add(spotId);
    }

    // Starts the spot's statistics; nothing to count here.
    public static void start(string spotId)
    {
    }

    // Makes a visible ad view for a registered spot and returns its id (-1 if the spot is unknown).
    public static int show(string spotId, AdType adType, AdAlignPosition align, AdValignPosition valign)
    {
        if (!registered.Contains(spotId))
        {
            return -1;
        }
        int id = nextViewId++;
        views[id] = true;
        ShownCount++;
        return id;
    }

    public static void setVisibility(int viewId, bool visible)
    {
        if (views.ContainsKey(viewId))
        {
            views[viewId] = visible;
        }
    }

    // Stand-in: forgets spots and views (view ids keep counting up).
    public static void Reset()
    {
        registered.Clear();
        views.Clear();
        ShownCount = 0;
        inlinieAdOrientation = ImobileSdkAdsInlineAdOrientation.Portrait;
    }
}
