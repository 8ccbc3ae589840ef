/*
 * Checks two behaviours on a fresh launch: the game manager object survives a reload of the title
 * scene without a second copy, and the rewarded-video panel grants a privilege only for a finished
 * video.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class EngineTests {
	[Fact]
	public void GameManagerKeepsItsFirstObjectAndDestroysALaterCopy() {
		var game = Launch.Game();
		GameObject first = GameObject.Find("Game_Management_Object");
		game.Do("load start v0 r0");
		var managers = Engine.SceneObjects.Where(o => o.GetComponent<game_manager>() != null).ToList();
		Assert.Single(managers);
		Assert.Same(first, managers[0]);
	}

	[Fact]
	public void AFinishedRewardedVideoGrantsItsPrivilege() {
		Launch.Game();
		var ads = Launch.Script<Ads_video_bob_control>("Panel_ads_video");
		// Reward 4 sets privilege3 to 72 and the status to 3.
		Assert.Equal(1, ads.ShowRewardedAd(4));
		Assert.Equal(3, ads.current_ads_status);
		Assert.Equal(72, game_manager.gamegod_ads_privilege3);
	}

	[Fact]
	public void ASkippedOrRefusedVideoGrantsNothing() {
		Launch.Game();
		var ads = Launch.Script<Ads_video_bob_control>("Panel_ads_video");
		Advertisement.outcome = ShowResult.Skipped;
		Assert.Equal(1, ads.ShowRewardedAd(1));
		Assert.Equal(4, ads.current_ads_status);
		// When the service is not ready, the show is refused: it returns 0, the status becomes 2,
		// and nothing is granted.
		Advertisement.ready = false;
		Assert.Equal(0, ads.ShowRewardedAd(2));
		Assert.Equal(2, ads.current_ads_status);
		Assert.Equal(0, game_manager.gamegod_ads_privilege0 + game_manager.gamegod_ads_privilege1);
	}
}
