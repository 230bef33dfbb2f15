// Stand-in for the Tapdaq cross-promotion ad plug-in: there is no ad server, so each load makes
// that ad available at once and tells the callback. Names are spelled as NORRELIATapdaqHandler calls them.
using System;
using UnityEngine;
using UnityEngine.UI;

public enum AdType { None, CPOverAll, CPCategory }

public class TapdaqManager
{
    public static readonly TapdaqManager Intance = new TapdaqManager();

    public static bool IsCategoryCPAvailable { get; private set; }
    public static bool IsOverllCPAvailable { get; private set; }

    Action<AdType> onAdAvailable;

    public void InitTapdaq(bool testMode, Action<AdType> adAvailable)
    {
        onAdAvailable = adAvailable;
        LoadNativeCpOverall();
    }

    public void LoadNativeCPCategory()
    {
        IsCategoryCPAvailable = true;
        onAdAvailable?.Invoke(AdType.CPCategory);
    }

    public void LoadNativeCpOverall()
    {
        IsOverllCPAvailable = true;
        onAdAvailable?.Invoke(AdType.CPOverAll);
    }

    public bool ShowCrosspromotionAd(Image image, AdType adType) =>
        adType == AdType.CPCategory ? IsCategoryCPAvailable : adType == AdType.CPOverAll && IsOverllCPAvailable;

    public void CrosspromotionAction(string action, AdType adType) => Debug.Log("Tapdaq: " + action + " " + adType);
}
