/*
 * Runs a timed six-digit memory check: enabling picks a random digit string and sets ten seconds,
 * and each frame the public static inputString must stay a prefix of that string.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
		public dfLabel randomLabel;
		public dfLabel inputLabel;
		public dfLabel countDown;
		public static string inputString = "";
		public static string randomString = "";
		public static bool enter = false;
		public static bool dead = false;

		private float timer = 0;
		private float timeCountdown = 0;
		// Use this for initialization
		void OnEnable ()
		{
				inputString = "";
				randomString = "";
				dead = false;
				timeCountdown = 10;

				for (int i = 0; i < 6; i++) {
						randomString += Random.Range (0, 10);
				}
      	
				randomLabel.Text = randomString;
				countDown.Text = "TIME TO DEATH: " + timeCountdown;
		}

		// Update is called once per frame
		void Update ()
		{
				if (!dead) {
						timer += Time.deltaTime;
				}
				inputLabel.Text = inputString;
      
				if ((randomString.Substring (0, inputString.Length) != inputString) && (inputString.Length > 0)) {
						inputString = "";
						dead = true;
				}
      
				// From 10, ten ticks show 0 and the eleventh goes to -1, which is clamped to 0 and
				// sets dead; a mismatched prefix sets dead at once, and dead stops the timer.
				if ((timer >= 1) && !enter) {
						timeCountdown -= 1;
						if (timeCountdown < 0) {
								timeCountdown = 0;
								dead = true;
						}
        
						countDown.Text = "TIME TO DEATH: " + timeCountdown;
						timer = 0;
				}
		}
}
