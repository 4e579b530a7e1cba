/*
 * Holds a View and an int given to the constructor, exposed read-only as P0 and P1 for
 * card-disappeared handlers.
 */
using System;
using Android.Views;

namespace Com.Pridalin.Android.Cardstackview {
	public class CardDisappearedEventArgs : global::System.EventArgs {
		public CardDisappearedEventArgs (global::Android.Views.View p0, int p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Android.Views.View p0;
		public global::Android.Views.View P0 {
			get { return p0; }
		}

		int p1;
		public int P1 {
			get { return p1; }
		}
	}
}
