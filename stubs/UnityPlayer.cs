// Stand-in for Unity's Android player (com.unity3d.player.UnityPlayer) and the activity and intent it gives, not Android:
// the host puts an extra into the intent before the scene starts, as the app that launches the game does.
using System.Collections.Generic;

namespace android.content {
	public class Intent {
		Dictionary<string, string> extras = new Dictionary<string, string> ();
		public void putExtra (string name, string value) { extras[name] = value; }
		public string getStringExtra (string name) { return extras.GetValueOrDefault (name); }
	}
}

namespace android.app {
	public class Activity {
		android.content.Intent intent = new android.content.Intent ();
		public android.content.Intent getIntent () { return intent; }
	}
}

namespace com.unity3d.player {
	public class UnityPlayer {
		public static android.app.Activity currentActivity = new android.app.Activity ();
	}
}
