/*
 * Exposes a Java enum type to C# through JNI. Each static property reads a Java static field on
 * every access: four return single constants and three return lists. ValueOf and Values call the
 * enum's static methods. All lookups go through the one _members table, which ties this managed
 * type to the Java class by its JNI name. Returned local references pass to the wrappers, except
 * the string that ValueOf creates and deletes itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using Android;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace Com.Pridalin.Android.Cardstackview
{
    /// <summary>
    /// Register maps this class to the Java name, and DoNotGenerateAcw stops Xamarin.Android from
    /// emitting a Java callable wrapper for a class that already exists in Java.
    /// </summary>
    [Register("com/pridalin/android/cardstackview/Direction", DoNotGenerateAcw = true)]
    public sealed class Direction : Java.Lang.Enum
    {
        [Register("Bottom")]
        public static Direction Bottom
        {
            get
            {
                // The lookup key joins the Java field name with its JNI type signature.
                // TransferLocalRef hands the local reference from GetObjectValue to the returned
                // wrapper, so it is not left dangling.
                return GetObject<Direction>(_members.StaticFields.GetObjectValue("Bottom.Lcom/pridalin/android/cardstackview/Direction;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("FREEDOM")]
        public static System.Collections.IList Freedom
        {
            get
            {
                // The Java field is a java.util.List, so the result is an untyped IList view over
                // it. Callers must cast its items.
                return JavaList.FromJniHandle(_members.StaticFields.GetObjectValue("FREEDOM.Ljava/util/List;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("HORIZONTAL")]
        public static System.Collections.IList Horizontal
        {
            get
            {
                return JavaList.FromJniHandle(_members.StaticFields.GetObjectValue("HORIZONTAL.Ljava/util/List;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("Left")]
        public static Direction Left
        {
            get
            {
                return GetObject<Direction>(_members.StaticFields.GetObjectValue("Left.Lcom/pridalin/android/cardstackview/Direction;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("Right")]
        public static Direction Right
        {
            get
            {
                return GetObject<Direction>(_members.StaticFields.GetObjectValue("Right.Lcom/pridalin/android/cardstackview/Direction;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("Top")]
        public static Direction Top
        {
            get
            {
                return GetObject<Direction>(_members.StaticFields.GetObjectValue("Top.Lcom/pridalin/android/cardstackview/Direction;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("VERTICAL")]
        public static System.Collections.IList Vertical
        {
            get
            {
                return JavaList.FromJniHandle(_members.StaticFields.GetObjectValue("VERTICAL.Ljava/util/List;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// This is the same Java class handle that ThresholdClass reports, taken from the shared
        /// _members table.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }
        /// <summary>
        /// ThresholdClass and ThresholdType report this type's Java class and managed type from
        /// _members instead of those of the Java.Lang.Enum base.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }
        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java instance, and transfer says
        /// who owns javaReference afterwards.
        /// </summary>
        internal Direction(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// This static initializer runs before any property or method here, so every JNI lookup can
        /// rely on it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/pridalin/android/cardstackview/Direction", typeof(Direction));

        [Register("valueOf", "(Ljava/lang/String;)Lcom/pridalin/android/cardstackview/Direction;", "")]
        public static unsafe Direction ValueOf(string name)
        {
            // The Java string is a local reference created here. The finally block deletes it even
            // when valueOf throws, which Java does for a name that matches no constant.
            var native_name = JNIEnv.NewString(name);
            try
            {
                // The one-slot stack array matches valueOf's single String parameter and lasts
                // only for this call.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/pridalin/android/cardstackview/Direction;", __args);
                return GetObject<Direction>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_name);
            }
        }

        [Register("values", "()[Lcom/pridalin/android/cardstackview/Direction;", "")]
        public static unsafe Direction[] Values()
        {
            // Null arguments fit values(), which takes none. Java returns a fresh array on each
            // call, and GetArray converts it to a managed Direction[].
            return (Direction[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lcom/pridalin/android/cardstackview/Direction;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof(Direction));
        }
    }
}
