// Stand-in for the Google Play Games plug-in, a sign-in and achievement service that can't be had
// here: it adds up the steps of each achievement on this machine and answers at once.
using System;
using System.Collections.Generic;

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform ();
		public readonly Dictionary<string, int> steps = new Dictionary<string, int> ();

		public void IncrementAchievement (string achievementID, int steps, Action<bool> callback) {
			this.steps.TryGetValue (achievementID, out int done);
			this.steps [achievementID] = done + steps;
			Console.WriteLine ("[achievement] " + achievementID + " +" + steps + " = " + this.steps [achievementID]);
			callback (true);
		}
	}
}
