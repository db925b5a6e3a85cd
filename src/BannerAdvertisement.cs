/*
 * Shows one bottom-centred banner through IMobileSdkAdsUnityPlugin and shares it between instances
 * through the static viewId. The first Awake with display set registers the spot, starts it, sets
 * portrait orientation and shows the banner. Each later Awake only sets that banner's visibility
 * to its own display flag.
 */
using UnityEngine;

public class BannerAdvertisement : MonoBehaviour
{
    private const string IMOBILE_BANNER_PID = "YOUR_IMOBILE_PUBLISHER_ID";
    private const string IMOBILE_BANNER_MID = "YOUR_IMOBILE_MEDIA_ID";
    private const string IMOBILE_BANNER_SID = "YOUR_IMOBILE_SPOT_ID";

    //IMobileSdkの簡易表示で作成されるViewのID
    private static int? viewId;

	public bool display = true;

    void Awake()
    {
        // If the first instance has display false, viewId stays null, and a later instance with
        // display true does the registration instead.
        if (viewId == null)
        {
            if(this.display){
                //広告の登録
                IMobileSdkAdsUnityPlugin.registerInline(IMOBILE_BANNER_PID, IMOBILE_BANNER_MID, IMOBILE_BANNER_SID);
                
                //集計開始通知
                IMobileSdkAdsUnityPlugin.start(IMOBILE_BANNER_SID);
                
                IMobileSdkAdsUnityPlugin.inlinieAdOrientation = IMobileSdkAdsUnityPlugin.ImobileSdkAdsInlineAdOrientation.Portrait;
                viewId = IMobileSdkAdsUnityPlugin.show(IMOBILE_BANNER_SID,
                                                       IMobileSdkAdsUnityPlugin.AdType.AdTypeBanner, IMobileSdkAdsUnityPlugin.AdAlignPosition.Center, IMobileSdkAdsUnityPlugin.AdValignPosition.Bottom);
            }
        }
        else
        {
            IMobileSdkAdsUnityPlugin.setVisibility(viewId.Value, this.display);
        }
    }
}
