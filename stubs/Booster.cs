// Stand-in for the CashMagnet booster's Java class com.quatemex.booster.ZGTC, not the booster: it keeps the game's listener,
// and the host answers through it as CashMagnet would.
using UnityEngine;

namespace com.quatemex.booster {
	public class ZGTC {
		public static bool iNTC;
		static AndroidJavaProxy tch;

		public static void SetTch (AndroidJavaProxy listener) { tch = listener; }

		// CashMagnet's answer: points earned calls the listener's MCR, no response its MCNR.
		public static void Answer (bool earned) { tch?.Invoke (earned ? "MCR" : "MCNR", new object[0]); }
	}
}
