/*
 * Wraps the Java SwipeableMethod enum for C#, with its four constants, ValueOf and Values reaching
 * the JVM through the static _members table. Each constant getter reads a Java static field and
 * takes ownership of the returned local reference. Nothing is stored in managed fields, so every
 * read is a new JNI field lookup.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Pridalin.Android.Cardstackview {
    /// <summary>
    /// This enum class has 4 status.
    /// <c>Automatic</c>: Automatable swipe only
    /// <c>Manual</c>: Manual swipe only
    /// <c>AutomaticAndManual</c>: Both can occur
    /// <c>None</c>: Neither can occur
    /// </summary>
    [global::Android.Runtime.Register ("com/pridalin/android/cardstackview/SwipeableMethod", DoNotGenerateAcw=true)]
    public sealed class SwipeableMethod : global::Java.Lang.Enum {
        /// <summary>The <c>com.pridalin.android.cardstackview.SwipeableMethod.Automatic</c> constant value.</summary>
        [Register ("Automatic")]
        public static global::Com.Pridalin.Android.Cardstackview.SwipeableMethod Automatic {
            // Looks up the Automatic static field by name and type signature; AutomaticAndManual,
            // Manual and None use the same pattern.
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.SwipeableMethod> (_members.StaticFields.GetObjectValue ("Automatic.Lcom/pridalin/android/cardstackview/SwipeableMethod;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.SwipeableMethod.AutomaticAndManual</c> constant value.</summary>
        [Register ("AutomaticAndManual")]
        public static global::Com.Pridalin.Android.Cardstackview.SwipeableMethod AutomaticAndManual {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.SwipeableMethod> (_members.StaticFields.GetObjectValue ("AutomaticAndManual.Lcom/pridalin/android/cardstackview/SwipeableMethod;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.SwipeableMethod.Manual</c> constant value.</summary>
        [Register ("Manual")]
        public static global::Com.Pridalin.Android.Cardstackview.SwipeableMethod Manual {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.SwipeableMethod> (_members.StaticFields.GetObjectValue ("Manual.Lcom/pridalin/android/cardstackview/SwipeableMethod;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>The <c>com.pridalin.android.cardstackview.SwipeableMethod.None</c> constant value.</summary>
        [Register ("None")]
        public static global::Com.Pridalin.Android.Cardstackview.SwipeableMethod None {
            get { return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.SwipeableMethod> (_members.StaticFields.GetObjectValue ("None.Lcom/pridalin/android/cardstackview/SwipeableMethod;").Handle, JniHandleOwnership.TransferLocalRef); }
        }

        /// <summary>
        /// Hides the base enum's class_ref with this class's JNI handle taken from _members.
        /// </summary>
        internal static new IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Built during type initialization, this table maps the managed type to the Java class
        /// path, and every static field and method used in this class goes through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/pridalin/android/cardstackview/SwipeableMethod", typeof (global::Com.Pridalin.Android.Cardstackview.SwipeableMethod));

        /// <include file="docs/index.xml" path="/docs/summary[@name='JniPeerMembers']/node()" />
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Gives the inherited peer machinery this type's member table instead of the
            // Java.Lang.Enum one.
            get { return _members; }
        }

        /// <include file="docs/index.xml" path="/docs/summary[@name='ThresholdClass']/node()" />
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            // Same handle as class_ref.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <include file="docs/index.xml" path="/docs/summary[@name='ThresholdType']/node()" />
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference under the ownership rule in transfer; callers obtain
        /// instances through the static properties, ValueOf or Values.
        /// </summary>
        internal SwipeableMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


        [Register ("valueOf", "(Ljava/lang/String;)Lcom/pridalin/android/cardstackview/SwipeableMethod;", "")]
        public static unsafe global::Com.Pridalin.Android.Cardstackview.SwipeableMethod ValueOf (string name)
        {
            // The Java string made from name is a local reference that the finally block deletes
            // even when valueOf throws, for example IllegalArgumentException for an unknown name
            // such as "Swipe".
            var native_name = JNIEnv.NewString (name);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                // Passes the one stack-allocated argument to Java valueOf and wraps the returned
                // constant, taking ownership of its local reference.
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/pridalin/android/cardstackview/SwipeableMethod;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Pridalin.Android.Cardstackview.SwipeableMethod> (__rm.Handle, JniHandleOwnership.TransferLocalRef);            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
            }
        }

        [Register ("values", "()[Lcom/pridalin/android/cardstackview/SwipeableMethod;", "")]
        public static unsafe global::Com.Pridalin.Android.Cardstackview.SwipeableMethod[] Values ()
        {
            // Returns a newly built managed array of the constants in Java declaration order; the
            // Java values call takes no arguments, so null is passed.
            return (global::Com.Pridalin.Android.Cardstackview.SwipeableMethod[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/pridalin/android/cardstackview/SwipeableMethod;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Pridalin.Android.Cardstackview.SwipeableMethod));
        }
    }
}
