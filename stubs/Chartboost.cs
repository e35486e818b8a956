// Stand-in for the Chartboost ad plug-in, an ad service that can't be had here: an interstitial is
// cached, and shown when asked as a printed line.
using System;

namespace ChartboostSDK {

	public static class Chartboost {
		public static int shown;
		static bool cached;

		public static void cacheInterstitial (string location) {
			cached = true;
		}

		public static void showInterstitial (string location) {
			if (cached) {
				cached = false;
				shown ++;
				Console.WriteLine ("[ad] interstitial " + shown);
			}
		}
	}
}
