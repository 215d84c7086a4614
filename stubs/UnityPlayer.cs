// Stand-in for the game's Android activity, reached as com.unity3d.player.UnityPlayer.currentActivity.
using System;

namespace com.unity3d.player {
	public class UnityPlayer {
		public static UnityPlayer currentActivity = new UnityPlayer();
		public string getChannelId() { return Environment.GetEnvironmentVariable("CHANNEL_ID"); }
		public void getUserId() { UnityEngine.Debug.Log("activity: getUserId asked"); }
	}
}
