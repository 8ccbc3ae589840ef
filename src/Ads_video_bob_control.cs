using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the rewarded ad videos of the ads panel. Units 1 to 5 grant game_manager's privileges 0 to 4.
/// current_ads_status: 0 idle, 1 playing, 2 not ready, 3 finished, 4 skipped, 5 failed.
/// </summary>
public class Ads_video_bob_control : MonoBehaviour {

	public int current_ads_status = 0;
	int current_unit = 0;

	/// <summary>Returns 1 when the request is accepted; the outcome comes through current_ads_status.</summary>
	public int ShowRewardedAd(int unit) {
		if(!Advertisement.IsReady("rewardedVideo")) {
			current_ads_status = 2;
			return 0;
		}
		current_unit = unit;
		current_ads_status = 1;
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
		return 1;
	}

	void HandleShowResult(ShowResult result) {
		if(result == ShowResult.Finished) {
			current_ads_status = 3;
			if(current_unit == 1) game_manager.gamegod_ads_privilege0 = 72;
			if(current_unit == 2) game_manager.gamegod_ads_privilege1 = 72;
			if(current_unit == 3) game_manager.gamegod_ads_privilege2 = 72;
			if(current_unit == 4) game_manager.gamegod_ads_privilege3 = 72;
			if(current_unit == 5) game_manager.gamegod_ads_privilege4 = 72;
		} else if(result == ShowResult.Skipped) {
			current_ads_status = 4;
		} else {
			current_ads_status = 5;
		}
	}
}
