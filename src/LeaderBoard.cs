/*
 * Reports the sum of the first 50 RamboState.scores, computed once in Start, to a Google Play
 * Games leaderboard, then shows the leaderboard UI, signing the user in first if needed.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
public class LeaderBoard : MonoBehaviour {
	float score=0;

	// Use this for initialization
	void Start () {
		PlayGamesPlatform.Activate ();
		for (int i=0; i<50; i++) {
			score +=RamboState.scores[i];
				}
	}
	

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{

		if(!Social.localUser.authenticated)
		{
			
			// Reporting and display wait until sign-in succeeds; if sign-in fails, nothing
			// happens.
			Social.localUser.Authenticate((bool success) => {
				
				if(success)
				{
					Social.ReportScore((int)score,"LEADERBOARD_ID", (bool success1) => {
						
					});
					Social.ShowLeaderboardUI();
				}
				
			});
		}
		else{		
			Social.ReportScore((int)score,"LEADERBOARD_ID", (bool success1) => {
				
			});
			Social.ShowLeaderboardUI();
		}
		
	}
}
