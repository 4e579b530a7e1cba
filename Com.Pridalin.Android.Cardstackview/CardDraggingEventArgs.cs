/*
 * Holds a Direction and a float given to the constructor, exposed read-only as P0 and P1 for
 * card-dragging handlers.
 */
using System;


namespace Com.Pridalin.Android.Cardstackview {
	public class CardDraggingEventArgs : global::System.EventArgs {
		public CardDraggingEventArgs (Com.Pridalin.Android.Cardstackview.Direction p0, float p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		Com.Pridalin.Android.Cardstackview.Direction p0;
		public Com.Pridalin.Android.Cardstackview.Direction P0 {
			get { return p0; }
		}

		float p1;
		public float P1 {
			get { return p1; }
		}
	}
}
