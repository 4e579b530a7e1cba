/*
 * Exposes the Java StackFrom enum to C# as a sealed Java.Lang.Enum wrapper with nine constants,
 * each read over JNI when its property is accessed. Every field read and method call goes through
 * the single static _members table, which links this managed type to the Java class path. The
 * constants, ValueOf and Values each get a Java local reference and pass it to GetObject or
 * GetArray with TransferLocalRef, so the wrapper takes ownership of it. The properties keep no
 * managed field of their own, so each read performs a new static field lookup.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Pridalin.Android.Cardstackview {
    /// <summary>
    /// A value type specifying the edge that card first appear from.
    /// </summary>
    [global::Android.Runtime.Register ("com/pridalin/android/cardstackview/StackFrom", DoNotGenerateAcw=true)]
    public sealed class StackFrom : global::Java.Lang.Enum {
        /// <summary>The <c>com.pridalin.android.cardstackview.StackFrom.Bottom</c> constant value.</summary>
        [Register ("Bottom")]
        public static global::Com.Pridalin.Android.Cardstackview.StackFrom Bottom {
            // Reads the Java static field using a key made of its name plus type signature, then
            // wraps the local reference that comes back; TransferLocalRef gives that reference to
            // the wrapper so it is released rather than left open. The other eight constants use
            // the same pattern with a different field name.
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.StackFrom> (_members.StaticFields.GetObjectValue ("Bottom.Lcom/pridalin/android/cardstackview/StackFrom;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.StackFrom.BottomAndLeft</c> constant value.</summary>
        [Register ("BottomAndLeft")]
        public static global::Com.Pridalin.Android.Cardstackview.StackFrom BottomAndLeft {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.StackFrom> (_members.StaticFields.GetObjectValue ("BottomAndLeft.Lcom/pridalin/android/cardstackview/StackFrom;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.StackFrom.BottomAndRight</c> constant value.</summary>
        [Register ("BottomAndRight")]
        public static global::Com.Pridalin.Android.Cardstackview.StackFrom BottomAndRight {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.StackFrom> (_members.StaticFields.GetObjectValue ("BottomAndRight.Lcom/pridalin/android/cardstackview/StackFrom;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.StackFrom.Left</c> constant value.</summary>
        [Register ("Left")]
        public static global::Com.Pridalin.Android.Cardstackview.StackFrom Left {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.StackFrom> (_members.StaticFields.GetObjectValue ("Left.Lcom/pridalin/android/cardstackview/StackFrom;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.StackFrom.None</c> constant value.</summary>
        [Register ("None")]
        public static global::Com.Pridalin.Android.Cardstackview.StackFrom None {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.StackFrom> (_members.StaticFields.GetObjectValue ("None.Lcom/pridalin/android/cardstackview/StackFrom;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.StackFrom.Right</c> constant value.</summary>
        [Register ("Right")]
        public static global::Com.Pridalin.Android.Cardstackview.StackFrom Right {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.StackFrom> (_members.StaticFields.GetObjectValue ("Right.Lcom/pridalin/android/cardstackview/StackFrom;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.StackFrom.Top</c> constant value.</summary>
        [Register ("Top")]
        public static global::Com.Pridalin.Android.Cardstackview.StackFrom Top {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.StackFrom> (_members.StaticFields.GetObjectValue ("Top.Lcom/pridalin/android/cardstackview/StackFrom;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.StackFrom.TopAndLeft</c> constant value.</summary>
        [Register ("TopAndLeft")]
        public static global::Com.Pridalin.Android.Cardstackview.StackFrom TopAndLeft {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.StackFrom> (_members.StaticFields.GetObjectValue ("TopAndLeft.Lcom/pridalin/android/cardstackview/StackFrom;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.StackFrom.TopAndRight</c> constant value.</summary>
        [Register ("TopAndRight")]
        public static global::Com.Pridalin.Android.Cardstackview.StackFrom TopAndRight {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.StackFrom> (_members.StaticFields.GetObjectValue ("TopAndRight.Lcom/pridalin/android/cardstackview/StackFrom;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>
        /// Returns the JNI class handle held by _members; the new modifier hides the class_ref of
        /// Java.Lang.Enum, so code that asks this type for its class gets StackFrom's Java class.
        /// </summary>
        internal static new IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The one member table that links this managed type to the Java class path; every static
        /// field read and static method call in this class goes through it, and it is built during
        /// type initialization, before any property can use it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/pridalin/android/cardstackview/StackFrom", typeof (global::Com.Pridalin.Android.Cardstackview.StackFrom));

        /// <include file="docs/index.xml" path="/docs/summary[@name='JniPeerMembers']/node()" />
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // This override gives the inherited peer machinery StackFrom's member table rather
            // than the one for Java.Lang.Enum.
            get { return _members; }
        }

        /// <include file="docs/index.xml" path="/docs/summary[@name='ThresholdClass']/node()" />
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            // Reports the same class handle as class_ref.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <include file="docs/index.xml" path="/docs/summary[@name='ThresholdType']/node()" />
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            // Reports the managed type recorded in _members, which pairs with the Java class from
            // ThresholdClass.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference, with transfer saying how the incoming handle is owned;
        /// being internal, it lets JNI handles become StackFrom wrappers, while callers get
        /// instances from the static properties, ValueOf or Values.
        /// </summary>
        internal StackFrom (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


        [Register ("valueOf", "(Ljava/lang/String;)Lcom/pridalin/android/cardstackview/StackFrom;", "")]
        public static unsafe global::Com.Pridalin.Android.Cardstackview.StackFrom ValueOf (string name)
        {
            // Converts the managed name into a Java string local reference, which the finally
            // block deletes whether or not the call succeeds.
            var native_name = JNIEnv.NewString (name);
            try {
                // Java valueOf takes one argument, so a one-slot stack-allocated array carries the
                // string handle; stack memory needs no cleanup.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                // Calls the Java static valueOf: passing "Top" wraps the Java Top constant, while
                // a name that matches no constant, such as "Middle", makes Java's Enum.valueOf
                // throw IllegalArgumentException rather than return null.
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/pridalin/android/cardstackview/StackFrom;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.StackFrom> (__rm.Handle, JniHandleOwnership.TransferLocalRef);            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
            }
        }

        [Register ("values", "()[Lcom/pridalin/android/cardstackview/StackFrom;", "")]
        public static unsafe global::Com.Pridalin.Android.Cardstackview.StackFrom[] Values ()
        {
            // Calls the Java static values method with no arguments, hence null, then builds a
            // managed StackFrom array from the returned Java array and takes ownership of its
            // local reference; elements follow the Java declaration order.
            return (global::Com.Pridalin.Android.Cardstackview.StackFrom[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/pridalin/android/cardstackview/StackFrom;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Pridalin.Android.Cardstackview.StackFrom));
        }
    }
}
