/*
 * Wraps a Java object that implements the CardStackListener Java interface so that managed code
 * can use it as an ICardStackListener. Calls go both ways. Each public On* method resolves its
 * Java method ID once per instance against class_ref, packs the arguments into JValues, and calls
 * the Java method. Each static n_* method is a native entry point: it maps the JNI handles back to
 * the managed ICardStackListener and its arguments, then forwards the call. The Get*Handler
 * methods create that entry-point delegate on first use and cache it. The constructor checks the
 * handle's type and pins its runtime class as a global reference, and Dispose releases that
 * reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Pridalin.Android.Cardstackview {
	[Register ("com/pridalin/android/cardstackview/CardStackListener", DoNotGenerateAcw=true)]
	internal class ICardStackListenerInvoker : Java.Lang.Object, ICardStackListener, IJavaPeerable {
		/// <summary>
		/// Describes the Java interface type and is shared by all instances; java_class_ref reads
		/// the interface's class handle from it, which Validate uses.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pridalin/android/cardstackview/CardStackListener", typeof (ICardStackListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the runtime class of the wrapped instance, not the interface class.
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's class, set in the constructor and used for
		/// every method-ID lookup; it is IntPtr.Zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed object for a Java handle, with transfer deciding who owns the
		/// incoming reference.
		/// </summary>
		public static ICardStackListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ICardStackListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor call, so a handle that is not a CardStackListener
		/// throws InvalidCastException before any wrapper is built; a valid handle is passed
		/// through unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.pridalin.android.cardstackview.CardStackListener'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global reference is deleted only if set, then zeroed, so a second Dispose does
			// not delete it twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ICardStackListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes back as a local reference, which is only valid in the current JNI
			// frame, so it is promoted to a global one and the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The callback delegate is static and shared by all instances, while the method ID is per
		/// instance because it is looked up against each instance's own class_ref.
		/// </summary>
		static Delegate cb_onCardAppeared_Landroid_view_View_I;
		IntPtr id_onCardAppeared_Landroid_view_View_I;

		static Delegate GetOnCardAppeared_Landroid_view_View_IHandler ()
		{
			// Built on the first request and reused afterwards.
			if (cb_onCardAppeared_Landroid_view_View_I == null)
				cb_onCardAppeared_Landroid_view_View_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_V (n_OnCardAppeared_Landroid_view_View_I));
			return cb_onCardAppeared_Landroid_view_View_I;
		}

		/// <summary>
		/// Both handles are looked up with DoNotTransfer, so the JNI references stay owned by the
		/// Java caller; the null-forgiving operator assumes the peer and the view both resolve.
		/// </summary>
		static void n_OnCardAppeared_Landroid_view_View_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			var __this = Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.ICardStackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCardAppeared (p0, p1);
		}

		public unsafe void OnCardAppeared (global::Android.Views.View? p0, int p1)
		{
			// Resolved on the first call for this instance and cached; the name and signature must
			// match the Java method exactly.
			if (id_onCardAppeared_Landroid_view_View_I == IntPtr.Zero)
				id_onCardAppeared_Landroid_view_View_I = JNIEnv.GetMethodID (class_ref, "onCardAppeared", "(Landroid/view/View;I)V");
			// Two slots in the order of the signature "(Landroid/view/View;I)V": the view handle,
			// then the int; a null view is sent as a null reference.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (((Java.Lang.Object) this).Handle, id_onCardAppeared_Landroid_view_View_I, __args);
		}

		static Delegate cb_onCardCanceled;
		IntPtr id_onCardCanceled;

		static Delegate GetOnCardCanceledHandler ()
		{
			if (cb_onCardCanceled == null)
				cb_onCardCanceled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnCardCanceled));
			return cb_onCardCanceled;
		}

		/// <summary>
		/// Takes only the environment and the receiver, because the Java method has no parameters.
		/// </summary>
		static void n_OnCardCanceled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.ICardStackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCardCanceled ();
		}

		public void OnCardCanceled ()
		{
			// Only the method ID is needed; CallVoidMethod is given no argument array.
			if (id_onCardCanceled == IntPtr.Zero)
				id_onCardCanceled = JNIEnv.GetMethodID (class_ref, "onCardCanceled", "()V");
			JNIEnv.CallVoidMethod  (((Java.Lang.Object) this).Handle, id_onCardCanceled);
		}

		static Delegate cb_onCardDisappeared_Landroid_view_View_I;
		IntPtr id_onCardDisappeared_Landroid_view_View_I;

		static Delegate GetOnCardDisappeared_Landroid_view_View_IHandler ()
		{
			if (cb_onCardDisappeared_Landroid_view_View_I == null)
				cb_onCardDisappeared_Landroid_view_View_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_V (n_OnCardDisappeared_Landroid_view_View_I));
			return cb_onCardDisappeared_Landroid_view_View_I;
		}

		/// <summary>
		/// Works like the appeared entry point: the receiver and the view are resolved without
		/// taking ownership, then the call is forwarded with the int unchanged.
		/// </summary>
		static void n_OnCardDisappeared_Landroid_view_View_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			var __this = Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.ICardStackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCardDisappeared (p0, p1);
		}

		public unsafe void OnCardDisappeared (global::Android.Views.View? p0, int p1)
		{
			if (id_onCardDisappeared_Landroid_view_View_I == IntPtr.Zero)
				id_onCardDisappeared_Landroid_view_View_I = JNIEnv.GetMethodID (class_ref, "onCardDisappeared", "(Landroid/view/View;I)V");
			// The slot order matches "(Landroid/view/View;I)V", and a null view becomes
			// IntPtr.Zero.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (((Java.Lang.Object) this).Handle, id_onCardDisappeared_Landroid_view_View_I, __args);
		}

		static Delegate cb_onCardDragging_Lcom_pridalin_android_cardstackview_Direction_F;
		IntPtr id_onCardDragging_Lcom_pridalin_android_cardstackview_Direction_F;

		static Delegate GetOnCardDragging_Lcom_pridalin_android_cardstackview_Direction_FHandler ()
		{
			// Uses a marshaller taking an object handle and a float, matching the Direction and
			// float parameters.
			if (cb_onCardDragging_Lcom_pridalin_android_cardstackview_Direction_F == null)
				cb_onCardDragging_Lcom_pridalin_android_cardstackview_Direction_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLF_V (n_OnCardDragging_Lcom_pridalin_android_cardstackview_Direction_F));
			return cb_onCardDragging_Lcom_pridalin_android_cardstackview_Direction_F;
		}

		static void n_OnCardDragging_Lcom_pridalin_android_cardstackview_Direction_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			var __this = Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.ICardStackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Direction arrives as a Java object handle and is resolved to its managed peer the
			// same way as a view.
			var p0 = Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.Direction> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCardDragging (p0, p1);
		}

		public unsafe void OnCardDragging (Direction? p0, float p1)
		{
			if (id_onCardDragging_Lcom_pridalin_android_cardstackview_Direction_F == IntPtr.Zero)
				id_onCardDragging_Lcom_pridalin_android_cardstackview_Direction_F = JNIEnv.GetMethodID (class_ref, "onCardDragging", "(Lcom/pridalin/android/cardstackview/Direction;F)V");
			// The first slot holds the Direction's handle (zero for null) and the second the
			// float, in the order of the "(Lcom/pridalin/android/cardstackview/Direction;F)V"
			// signature.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (((Java.Lang.Object) this).Handle, id_onCardDragging_Lcom_pridalin_android_cardstackview_Direction_F, __args);
		}

		static Delegate cb_onCardRewound;
		IntPtr id_onCardRewound;

		static Delegate GetOnCardRewoundHandler ()
		{
			if (cb_onCardRewound == null)
				cb_onCardRewound = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnCardRewound));
			return cb_onCardRewound;
		}

		static void n_OnCardRewound (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves only the receiver, because the rewound callback has no arguments.
			var __this = Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.ICardStackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCardRewound ();
		}

		public void OnCardRewound ()
		{
			// Looked up once per instance against class_ref and then reused for later calls.
			if (id_onCardRewound == IntPtr.Zero)
				id_onCardRewound = JNIEnv.GetMethodID (class_ref, "onCardRewound", "()V");
			JNIEnv.CallVoidMethod  (((Java.Lang.Object) this).Handle, id_onCardRewound);
		}

		static Delegate cb_onCardSwiped_Lcom_pridalin_android_cardstackview_Direction_;
		IntPtr id_onCardSwiped_Lcom_pridalin_android_cardstackview_Direction_;

		static Delegate GetOnCardSwiped_Lcom_pridalin_android_cardstackview_Direction_Handler ()
		{
			if (cb_onCardSwiped_Lcom_pridalin_android_cardstackview_Direction_ == null)
				cb_onCardSwiped_Lcom_pridalin_android_cardstackview_Direction_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnCardSwiped_Lcom_pridalin_android_cardstackview_Direction_));
			return cb_onCardSwiped_Lcom_pridalin_android_cardstackview_Direction_;
		}

		static void n_OnCardSwiped_Lcom_pridalin_android_cardstackview_Direction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The receiver and the Direction are both resolved with DoNotTransfer before the
			// single-argument call is forwarded.
			var __this = Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.ICardStackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.Direction> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCardSwiped (p0);
		}

		public unsafe void OnCardSwiped (Direction? p0)
		{
			if (id_onCardSwiped_Lcom_pridalin_android_cardstackview_Direction_ == IntPtr.Zero)
				id_onCardSwiped_Lcom_pridalin_android_cardstackview_Direction_ = JNIEnv.GetMethodID (class_ref, "onCardSwiped", "(Lcom/pridalin/android/cardstackview/Direction;)V");
			// One slot for the Direction handle; a null Direction is passed as IntPtr.Zero.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (((Java.Lang.Object) this).Handle, id_onCardSwiped_Lcom_pridalin_android_cardstackview_Direction_, __args);
		}

	}
}
