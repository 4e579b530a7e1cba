/*
 * Holds the single Direction given to the constructor, exposed read-only as P0 for card-swiped
 * handlers.
 */
using System;


namespace Com.Pridalin.Android.Cardstackview {
	public class CardSwipedEventArgs : global::System.EventArgs {
		public CardSwipedEventArgs (Com.Pridalin.Android.Cardstackview.Direction p0)
		{
			this.p0 = p0;
		}

		Com.Pridalin.Android.Cardstackview.Direction p0;
		public Com.Pridalin.Android.Cardstackview.Direction P0 {
			get { return p0; }
		}
	}
}
