/*
 * A Java-visible object implementing ICardStackListener that turns each Java callback into a
 * managed EventHandler call. Each On* method reads its matching handler field and, if one is set,
 * calls it with the sender stored at construction and a new EventArgs built from the callback's
 * arguments. Callbacks with no arguments pass a plain EventArgs. __IsEmpty lets the owner check
 * whether every handler field is null.
 */
using System;
using Android.Runtime;

namespace Com.Pridalin.Android.Cardstackview {
	/// <summary>
	/// An implementation of `com.pridalin.android.cardstackview.CardStackListener` that delegates calls to C#.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/pridalin/android/cardstackview/CardStackListenerImplementor")]
	internal sealed class ICardStackListenerImplementor : Java.Lang.Object, ICardStackListener {

		object sender;

		/// <summary>
		/// Creates an instance of this type.
		/// </summary>
		public ICardStackListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pridalin/android/cardstackview/CardStackListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			// The Java object is only fully built after the base constructor has run
			// StartCreateInstance, so this call must come after it and before the instance is
			// handed to Java.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			// Every event raised by this listener reports this object as its sender.
			this.sender = sender;
		}

		public EventHandler<CardAppearedEventArgs> OnCardAppearedHandler;

		public void OnCardAppeared (global::Android.Views.View p0, int p1)
		{
			// The handler is copied to a local first, so if it is set to null by another thread
			// after the check, the call still uses a non-null delegate.
			var __h = OnCardAppearedHandler;
			if (__h != null)
				__h (sender, new CardAppearedEventArgs (p0, p1));
		}

		public EventHandler OnCardCanceledHandler;

		public void OnCardCanceled ()
		{
			var __h = OnCardCanceledHandler;
			if (__h != null)
				__h (sender, new System.EventArgs ());
		}

		public EventHandler<CardDisappearedEventArgs> OnCardDisappearedHandler;

		public void OnCardDisappeared (global::Android.Views.View p0, int p1)
		{
			var __h = OnCardDisappearedHandler;
			if (__h != null)
				__h (sender, new CardDisappearedEventArgs (p0, p1));
		}

		public EventHandler<CardDraggingEventArgs> OnCardDraggingHandler;

		public void OnCardDragging (global::Com.Pridalin.Android.Cardstackview.Direction p0, float p1)
		{
			var __h = OnCardDraggingHandler;
			if (__h != null)
				__h (sender, new CardDraggingEventArgs (p0, p1));
		}

		public EventHandler OnCardRewoundHandler;

		public void OnCardRewound ()
		{
			var __h = OnCardRewoundHandler;
			if (__h != null)
				__h (sender, new System.EventArgs ());
		}

		public EventHandler<CardSwipedEventArgs> OnCardSwipedHandler;

		public void OnCardSwiped (global::Com.Pridalin.Android.Cardstackview.Direction p0)
		{
			var __h = OnCardSwipedHandler;
			if (__h != null)
				__h (sender, new CardSwipedEventArgs (p0));
		}

		/// <summary>
		/// Returns true only when all six handler fields are null, so a caller can see that no
		/// subscriber is left on this listener.
		/// </summary>
		internal static bool __IsEmpty (ICardStackListenerImplementor value)
		{
			return value.OnCardAppearedHandler == null && value.OnCardCanceledHandler == null && value.OnCardDisappearedHandler == null && value.OnCardDraggingHandler == null && value.OnCardRewoundHandler == null && value.OnCardSwipedHandler == null;
		}
	}
}
