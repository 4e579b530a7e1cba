/*
 * Wraps a Java animation-setting object so managed code can read its direction, duration and
 * interpolator, and wraps its nested Java builder so managed code can create and configure one.
 * Each managed getter or builder method finds the Java method by a name-and-signature string,
 * calls it through JNI using the shared _members table, and turns any returned Java reference into
 * a managed wrapper. The static n_* methods work in the other direction. Java calls them through
 * delegates handed out by the Get*Handler methods, and each one finds the managed object behind
 * the Java handle and forwards to the virtual member, so managed overrides also take effect for
 * Java callers. A Builder is constructed first, then configured through setters that each return a
 * Builder so calls can be chained, and Build produces the RewindAnimationSetting.
 */
#nullable restore
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Pridalin.Android.Cardstackview
{
	/// <summary>
	/// <para>Bindings for RewindAnimationSetting</para>
	/// </summary>
	/// <remarks>
	/// <para>Java docs for <c>com.pridalin.android.cardstackview.RewindAnimationSetting</c>.</para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/pridalin/android/cardstackview/RewindAnimationSetting", DoNotGenerateAcw=true)]
	public class RewindAnimationSetting : Java.Lang.Object, global::Com.Pridalin.Android.Cardstackview.Internal.IAnimationSetting
	{
		/// <summary>
		/// Raw JNI handle of the Java class this type wraps, read from _members; ThresholdClass
		/// returns the same value.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes this type's private _members table to the base class; the override is needed
		/// because _members hides the base field rather than replacing it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class handle and the managed type that
		/// _members was built with.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer tells the base class
		/// whether this wrapper now owns the reference and must release it, or only borrows it.
		/// </summary>
		protected RewindAnimationSetting (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Delegate for the Java-to-managed getDirection callback, null until
		/// GetGetDirectionHandler first runs, then reused.
		/// </summary>
		static Delegate? cb_getDirection;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Direction; it builds the wrapper delegate around
		/// n_GetDirection on the first request and returns the cached one afterwards.
		/// </summary>
		static Delegate GetGetDirectionHandler ()
		{
			if (cb_getDirection is null)
				cb_getDirection = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDirection);
			return cb_getDirection;
		}

		/// <summary>
		/// Entry point for Java calls to getDirection; it goes through the virtual Direction
		/// property, so a managed subclass that overrides Direction also answers Java callers.
		/// </summary>
		static IntPtr n_GetDirection (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the caller still owns native__this, so the wrapper must not
			// release it.
			global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting __this = global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed result is converted to a new local JNI handle that the Java caller
			// receives as its return value.
			return JNIEnv.ToLocalJniHandle (__this.Direction);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the direction by calling the Java getter; a subclass override replaces this, and
		/// Java callers reach it through n_GetDirection.
		/// </summary>
		public virtual unsafe global::Com.Pridalin.Android.Cardstackview.Direction Direction {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pridalin.android.cardstackview']/class[@name='RewindAnimationSetting']/method[@name='getDirection' and count(parameter)=0]"
			[Register ("getDirection", "()Lcom/pridalin/android/cardstackview/Direction;", "GetGetDirectionHandler")]
			get {
				// Method name plus JNI signature; _members uses this key to find the Java method.
				const string __id = "getDirection.()Lcom/pridalin/android/cardstackview/Direction;";
				// Virtual dispatch, so if the object belongs to a Java subclass, that subclass's
				// getDirection runs; null means no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, which
				// releases it, so repeated reads do not pile up local references; the ! only
				// silences the nullable warning and checks nothing.
				return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.Direction> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same lazily created callback pattern as cb_getDirection, here for getDuration.
		/// </summary>
		static Delegate? cb_getDuration;
#pragma warning disable 0169
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration is null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDuration);
			return cb_getDuration;
		}

		/// <summary>
		/// Returns the int straight to Java; a primitive needs no handle conversion.
		/// </summary>
		static int n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting __this = global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Duration;
		}
#pragma warning restore 0169

		public virtual unsafe int Duration {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pridalin.android.cardstackview']/class[@name='RewindAnimationSetting']/method[@name='getDuration' and count(parameter)=0]"
			[Register ("getDuration", "()I", "GetGetDurationHandler")]
			get {
				const string __id = "getDuration.()I";
				// An int result comes back as a plain value, so unlike Direction there is no
				// reference to transfer or release.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Callback cache for getInterpolator, filled on the first request by
		/// GetGetInterpolatorHandler.
		/// </summary>
		static Delegate? cb_getInterpolator;
#pragma warning disable 0169
		static Delegate GetGetInterpolatorHandler ()
		{
			if (cb_getInterpolator is null)
				cb_getInterpolator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInterpolator);
			return cb_getInterpolator;
		}

		static IntPtr n_GetInterpolator (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting __this = global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// As in n_GetDirection, the result is converted to a fresh local handle for the Java
			// caller.
			return JNIEnv.ToLocalJniHandle (__this.Interpolator);
		}
#pragma warning restore 0169

		/// <summary>
		/// Typed as the Android interpolator interface, so the result is wrapped as IInterpolator
		/// rather than as a concrete class.
		/// </summary>
		public virtual unsafe global::Android.Views.Animations.IInterpolator Interpolator {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pridalin.android.cardstackview']/class[@name='RewindAnimationSetting']/method[@name='getInterpolator' and count(parameter)=0]"
			[Register ("getInterpolator", "()Landroid/view/animation/Interpolator;", "GetGetInterpolatorHandler")]
			get {
				const string __id = "getInterpolator.()Landroid/view/animation/Interpolator;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the wrapper own and release the returned reference;
				// GetObject yields a managed object implementing IInterpolator for it.
				return global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Declared after the members that use it, but as a static initializer it runs when the
		/// type is initialized, before any of them can be called; new hides the base _members so
		/// lookups use this class's Java name.
		/// </summary>
		private static new readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/pridalin/android/cardstackview/RewindAnimationSetting", typeof (RewindAnimationSetting));

		/// <tag path="/api/package[@name='com.pridalin.android.cardstackview']/class[@name='RewindAnimationSetting.Builder']"><para>Builder class for <c>RewindAnimationSetting</c>.
		/// </para></tag>
		[global::Android.Runtime.Register ("com/pridalin/android/cardstackview/RewindAnimationSetting$Builder", DoNotGenerateAcw=true)]
		public class Builder : Java.Lang.Object {
			/// <summary>
			/// Cached delegate for Java calls to build, created once by GetBuildHandler.
			/// </summary>
			static Delegate? cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build is null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Lets Java-side calls to build reach the virtual Build, so a managed override is used
			/// for those calls too.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pridalin.android.cardstackview']/class[@name='RewindAnimationSetting.Builder']/constructor[@name='RewindAnimationSetting.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If Handle is already set, a Java object already exists for this instance, so
				// creating a second one is skipped.
				if (Handle != IntPtr.Zero)
					return;

				JniObjectReference o;
				// Passing GetType() rather than typeof(Builder) lets a managed subclass get a Java
				// object of its own registered Java type.
				o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The handle is attached before FinishCreateInstance runs the Java constructor, so
				// the managed peer is already bound when that constructor executes.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor on the object started above; the start,
				// attach and finish steps must stay in this order.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pridalin.android.cardstackview']/class[@name='RewindAnimationSetting.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/pridalin/android/cardstackview/RewindAnimationSetting;", "GetBuildHandler")]
			public unsafe virtual global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting Build ()
			{
				// Each call invokes the Java build method; whether the Java side returns a new
				// object every time is up to that method.
				const string __id = "build.()Lcom/pridalin/android/cardstackview/RewindAnimationSetting;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.RewindAnimationSetting> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Callback cache for Java calls to setDirection.
			/// </summary>
			static Delegate? cb_setDirection_Lcom_pridalin_android_cardstackview_Direction_;
#pragma warning disable 0169
			static Delegate GetSetDirection_Lcom_pridalin_android_cardstackview_Direction_Handler ()
			{
				if (cb_setDirection_Lcom_pridalin_android_cardstackview_Direction_ is null)
					cb_setDirection_Lcom_pridalin_android_cardstackview_Direction_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetDirection_Lcom_pridalin_android_cardstackview_Direction_);
				return cb_setDirection_Lcom_pridalin_android_cardstackview_Direction_;
			}

			static IntPtr n_SetDirection_Lcom_pridalin_android_cardstackview_Direction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_direction)
			{
				global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Borrowed, not owned, and left nullable because the Java caller may pass null.
				global::Com.Pridalin.Android.Cardstackview.Direction? direction = global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.Direction> (native_direction, JniHandleOwnership.DoNotTransfer);
				// The builder returned by the managed setter goes back to Java as a new local
				// handle.
				return JNIEnv.ToLocalJniHandle (__this.SetDirection (direction));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pridalin.android.cardstackview']/class[@name='RewindAnimationSetting.Builder']/method[@name='setDirection' and count(parameter)=1 and parameter[1][@type='com.pridalin.android.cardstackview.Direction']]"
			[Register ("setDirection", "(Lcom/pridalin/android/cardstackview/Direction;)Lcom/pridalin/android/cardstackview/RewindAnimationSetting$Builder;", "GetSetDirection_Lcom_pridalin_android_cardstackview_Direction_Handler")]
			public unsafe virtual global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder SetDirection (global::Com.Pridalin.Android.Cardstackview.Direction? direction)
			{
				const string __id = "setDirection.(Lcom/pridalin/android/cardstackview/Direction;)Lcom/pridalin/android/cardstackview/RewindAnimationSetting$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null direction is passed as a zero handle, which JNI treats as Java null;
					// otherwise the wrapper's underlying handle is passed.
					__args [0] = new JniArgumentValue (direction == null ? IntPtr.Zero : ((global::Java.Lang.Object) direction).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Each setter returns a Builder wrapper, which is what lets a chain such as
					// new Builder().SetDirection(d).SetDuration(n).Build() work.
					return global::Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Keeps the direction wrapper reachable until the Java call has returned, so
					// the garbage collector cannot collect it and release the handle stored in
					// __args while Java is still using it.
					global::System.GC.KeepAlive (direction);
				}
			}

			/// <summary>
			/// Callback cache for Java calls to setDuration.
			/// </summary>
			static Delegate? cb_setDuration_I;
#pragma warning disable 0169
			static Delegate GetSetDuration_IHandler ()
			{
				if (cb_setDuration_I is null)
					cb_setDuration_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetDuration_I);
				return cb_setDuration_I;
			}

			static IntPtr n_SetDuration_I (IntPtr jnienv, IntPtr native__this, int duration)
			{
				global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The int arrives from Java by value and is passed straight to the virtual
				// SetDuration.
				return JNIEnv.ToLocalJniHandle (__this.SetDuration (duration));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pridalin.android.cardstackview']/class[@name='RewindAnimationSetting.Builder']/method[@name='setDuration' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setDuration", "(I)Lcom/pridalin/android/cardstackview/RewindAnimationSetting$Builder;", "GetSetDuration_IHandler")]
			public unsafe virtual global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder SetDuration (int duration)
			{
				const string __id = "setDuration.(I)Lcom/pridalin/android/cardstackview/RewindAnimationSetting$Builder;";
				// One argument slot on the stack; it needs no freeing and lasts only for this
				// call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is copied into the argument, so unlike the reference setters there is
				// nothing to keep alive and no try/finally.
				__args [0] = new JniArgumentValue (duration);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Callback cache for Java calls to setInterpolator.
			/// </summary>
			static Delegate? cb_setInterpolator_Landroid_view_animation_Interpolator_;
#pragma warning disable 0169
			static Delegate GetSetInterpolator_Landroid_view_animation_Interpolator_Handler ()
			{
				if (cb_setInterpolator_Landroid_view_animation_Interpolator_ is null)
					cb_setInterpolator_Landroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetInterpolator_Landroid_view_animation_Interpolator_);
				return cb_setInterpolator_Landroid_view_animation_Interpolator_;
			}

			static IntPtr n_SetInterpolator_Landroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_interpolator)
			{
				global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Borrowed reference, left nullable because Java may pass null.
				global::Android.Views.Animations.IInterpolator? interpolator = global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_interpolator, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetInterpolator (interpolator));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pridalin.android.cardstackview']/class[@name='RewindAnimationSetting.Builder']/method[@name='setInterpolator' and count(parameter)=1 and parameter[1][@type='android.view.animation.Interpolator']]"
			[Register ("setInterpolator", "(Landroid/view/animation/Interpolator;)Lcom/pridalin/android/cardstackview/RewindAnimationSetting$Builder;", "GetSetInterpolator_Landroid_view_animation_Interpolator_Handler")]
			public unsafe virtual global::Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder SetInterpolator (global::Android.Views.Animations.IInterpolator? interpolator)
			{
				const string __id = "setInterpolator.(Landroid/view/animation/Interpolator;)Lcom/pridalin/android/cardstackview/RewindAnimationSetting$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null becomes a zero handle; otherwise the cast to Java.Lang.Object gets the
					// handle, so a managed IInterpolator that does not derive from
					// Java.Lang.Object throws InvalidCastException here.
					__args [0] = new JniArgumentValue (interpolator == null ? IntPtr.Zero : ((global::Java.Lang.Object) interpolator).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Com.Pridalin.Android.Cardstackview.RewindAnimationSetting.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Keeps interpolator alive until the Java call returns, for the same reason as
					// in SetDirection.
					global::System.GC.KeepAlive (interpolator);
				}
			}

			/// <summary>
			/// The Builder's own member table, keyed on the nested Java class name with $; it hides
			/// the outer class's _members so Builder calls resolve against the builder class.
			/// </summary>
			static new readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/pridalin/android/cardstackview/RewindAnimationSetting$Builder", typeof (Builder));

			/// <summary>
			/// Handle of the Java builder class, from the same source as ThresholdClass below.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder reference without running the Java constructor,
			/// unlike the public constructor; transfer decides whether the wrapper owns that
			/// reference.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
