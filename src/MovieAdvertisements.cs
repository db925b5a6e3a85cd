/*
 * Plays a Unity Ads video and reports through onComplete whether it was watched to the end.
 * Initialize has to run before Show. Show does nothing when no ad is ready, and in that case
 * onComplete is never raised.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MovieAdvertisements {
	public delegate void OnCompleteHandler(bool movieFinished);
	public event OnCompleteHandler onComplete;

	private bool movieFinished = false;
	public bool MovieFinished { get { return this.movieFinished; } }

    public static void Initialize(){
		if(Advertisement.isInitialized){
			return;
		}

		Advertisement.Initialize(GameConfig.UNITY_ADS_ID_ANDROID, GameConfig.UNITY_ADS_TEST);
	}
	
	public void Show() {
		if(!Advertisement.IsReady(null)){
            return;
        }

        ShowOptions options = new ShowOptions();
        // Only ShowResult.Finished sets movieFinished; skipped or failed results still raise
        // onComplete with the current value.
        options.resultCallback = result => {
            switch(result){
                case  ShowResult.Finished:
                    this.movieFinished = true;
                    break;
                default:
                    break;
            }

            this.OnComplete();

        };
        Advertisement.Show(null,options);
	}

	private void OnComplete() {
		if (this.onComplete != null) {
			this.onComplete(this.movieFinished);
		}
	}
}
