/*
 * Lets C# code use the Java class org/libsdl/app/SDLActivity through JNI, with two nested Java
 * classes bound the same way. Properties read and write the Java class's static and instance
 * fields. Static wrapper methods call its static Java methods. The n_ methods receive calls from
 * Java and forward them to managed instance methods. Every member first resolves the Java class
 * through class_ref, then looks up a field or method id once and keeps it in a static IntPtr, so
 * all instances and threads share the cached ids. Java objects cross the boundary as local
 * references: getters hand them to a wrapper with TransferLocalRef, and setters create one and
 * delete it afterwards.
 */
using System;
using Android.Runtime;

namespace Org.Libsdl.App {
	/// <java-name>
	/// org/libsdl/app/SDLActivity
	/// </java-name>
	[global::Android.Runtime.Register ("org/libsdl/app/SDLActivity", DoNotGenerateAcw=true)]
	public partial class SDLActivity : global::Java.Lang.Object {

		/// <java-name>
		/// COMMAND_USER
		/// </java-name>
		[global::Android.Runtime.Register ("COMMAND_USER")]
		protected const int CommandUser = 32768;
		/// <summary>
		/// Cached JNI field ids, one per bound Java field. IntPtr.Zero means the id has not been
		/// looked up yet; the first get or set of the matching property fills it, and later
		/// accesses reuse it.
		/// </summary>
		static IntPtr FinishActivityOnNativeExit_jfieldId;
		static IntPtr dialogs_jfieldId;
		static IntPtr mAudioTrack_jfieldId;
		static IntPtr mExitCalledFromJava_jfieldId;
		static IntPtr mHasFocus_jfieldId;
		static IntPtr mIsPaused_jfieldId;
		static IntPtr mIsSurfaceReady_jfieldId;
		static IntPtr mJoystickHandler_jfieldId;
		static IntPtr mLayout_jfieldId;
		static IntPtr mSDLThread_jfieldId;
		static IntPtr mSeparateMouseAndTouch_jfieldId;
		static IntPtr mSingleton_jfieldId;
		static IntPtr mSurface_jfieldId;
		static IntPtr mTextEdit_jfieldId;
		static IntPtr messageboxSelection_jfieldId;
		/// <summary>
		/// Holds the global class reference that JNIEnv.FindClass stores through its ref argument,
		/// so the class lookup by name happens only while this is still IntPtr.Zero.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass fill the cache on first use and
				// return the cached handle on later calls. Every id lookup and static call in this
				// class goes through this property.
				return JNIEnv.FindClass ("org/libsdl/app/SDLActivity", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class that Run in the nested task compares against through ThresholdType and
		/// ThresholdClass, and that the runtime uses for dispatch; it must match the class named in
		/// the Register attribute.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass. When GetType() differs from this, the
		/// instance is a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SDLActivity); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument decides whether this
		/// wrapper takes over the given reference or leaves it to the caller.
		/// </summary>
		protected SDLActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached id of the Java no-argument constructor, filled on the first construction of an
		/// exact SDLActivity.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/constructor[@name='SDLActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public SDLActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the base constructor already bound a Java object, for example
			// when Java created the object first, so no second Java instance may be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of the class registered for that
				// subclass, not plain SDLActivity, so creation goes by GetType() with the "()V"
				// signature instead of the cached constructor id.
				if (GetType () != typeof (SDLActivity)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the Java constructor on the object that was just
					// allocated. It reads Handle, so SetHandle must come first.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// For the exact type the constructor id is looked up once and reused; "<init>"
				// with "()V" selects the Java constructor that takes no arguments.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef gives the new local reference to this wrapper, which keeps its
				// own reference to the Java object and lets go of the local one.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='FinishActivityOnNativeExit']"
		[global::Android.Runtime.Register ("FinishActivityOnNativeExit")]
		public static bool FinishActivityOnNativeExit {
			// "Z" is the JNI signature for a Java boolean. A static field is read through
			// class_ref, so no instance is needed and every SDLActivity sees the same value.
			get {
				if (FinishActivityOnNativeExit_jfieldId == IntPtr.Zero)
					FinishActivityOnNativeExit_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FinishActivityOnNativeExit", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, FinishActivityOnNativeExit_jfieldId);
			}
			// A write changes the Java static field directly, so the new value is seen by Java
			// code and by every later read from C#.
			set {
				if (FinishActivityOnNativeExit_jfieldId == IntPtr.Zero)
					FinishActivityOnNativeExit_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FinishActivityOnNativeExit", "Z");
				try {
					JNIEnv.SetStaticField (class_ref, FinishActivityOnNativeExit_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='dialogs']"
		[global::Android.Runtime.Register ("dialogs")]
		protected int Dialogs {
			// An instance int field ("I"). It is read through Handle, so it needs a live Java
			// object behind this wrapper, unlike the static fields, which use class_ref.
			get {
				if (dialogs_jfieldId == IntPtr.Zero)
					dialogs_jfieldId = JNIEnv.GetFieldID (class_ref, "dialogs", "I");
				return JNIEnv.GetIntField (Handle, dialogs_jfieldId);
			}
			// GetFieldID rather than GetStaticFieldID: this setter writes into the Java object
			// behind Handle only.
			set {
				if (dialogs_jfieldId == IntPtr.Zero)
					dialogs_jfieldId = JNIEnv.GetFieldID (class_ref, "dialogs", "I");
				try {
					JNIEnv.SetField (Handle, dialogs_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mAudioTrack']"
		[global::Android.Runtime.Register ("mAudioTrack")]
		protected static global::Android.Media.AudioTrack MAudioTrack {
			// Reads a static object field whose signature names android.media.AudioTrack.
			// GetStaticObjectField returns a new local reference.
			get {
				if (mAudioTrack_jfieldId == IntPtr.Zero)
					mAudioTrack_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mAudioTrack", "Landroid/media/AudioTrack;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mAudioTrack_jfieldId);
				// TransferLocalRef hands the local reference from GetStaticObjectField to the
				// returned wrapper, so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Android.Media.AudioTrack> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mAudioTrack_jfieldId == IntPtr.Zero)
					mAudioTrack_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mAudioTrack", "Landroid/media/AudioTrack;");
				// ToLocalJniHandle makes a local reference for the wrapped Java object so it can
				// be stored in the Java field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, mAudioTrack_jfieldId, native_value);
				} finally {
					// The local reference is deleted even if the store throws; once stored, the
					// Java field holds the object on its own, so deleting the local reference does
					// not clear the field.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mExitCalledFromJava']"
		[global::Android.Runtime.Register ("mExitCalledFromJava")]
		public static bool MExitCalledFromJava {
			// Same static boolean pattern as FinishActivityOnNativeExit, here for the Java field
			// mExitCalledFromJava.
			get {
				if (mExitCalledFromJava_jfieldId == IntPtr.Zero)
					mExitCalledFromJava_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mExitCalledFromJava", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, mExitCalledFromJava_jfieldId);
			}
			set {
				if (mExitCalledFromJava_jfieldId == IntPtr.Zero)
					mExitCalledFromJava_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mExitCalledFromJava", "Z");
				try {
					JNIEnv.SetStaticField (class_ref, mExitCalledFromJava_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mHasFocus']"
		[global::Android.Runtime.Register ("mHasFocus")]
		public static bool MHasFocus {
			// Static boolean field mHasFocus, read and written on the Java class itself.
			get {
				if (mHasFocus_jfieldId == IntPtr.Zero)
					mHasFocus_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mHasFocus", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, mHasFocus_jfieldId);
			}
			set {
				if (mHasFocus_jfieldId == IntPtr.Zero)
					mHasFocus_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mHasFocus", "Z");
				try {
					JNIEnv.SetStaticField (class_ref, mHasFocus_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mIsPaused']"
		[global::Android.Runtime.Register ("mIsPaused")]
		public static bool MIsPaused {
			// Static boolean field mIsPaused, shared by all instances through class_ref.
			get {
				if (mIsPaused_jfieldId == IntPtr.Zero)
					mIsPaused_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mIsPaused", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, mIsPaused_jfieldId);
			}
			set {
				if (mIsPaused_jfieldId == IntPtr.Zero)
					mIsPaused_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mIsPaused", "Z");
				try {
					JNIEnv.SetStaticField (class_ref, mIsPaused_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mIsSurfaceReady']"
		[global::Android.Runtime.Register ("mIsSurfaceReady")]
		public static bool MIsSurfaceReady {
			// Static boolean field mIsSurfaceReady; writes from C# change the value Java code
			// reads.
			get {
				if (mIsSurfaceReady_jfieldId == IntPtr.Zero)
					mIsSurfaceReady_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mIsSurfaceReady", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, mIsSurfaceReady_jfieldId);
			}
			set {
				if (mIsSurfaceReady_jfieldId == IntPtr.Zero)
					mIsSurfaceReady_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mIsSurfaceReady", "Z");
				try {
					JNIEnv.SetStaticField (class_ref, mIsSurfaceReady_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mJoystickHandler']"
		[global::Android.Runtime.Register ("mJoystickHandler")]
		protected static global::Org.Libsdl.App.SDLJoystickHandler MJoystickHandler {
			// The field signature names the Java class SDLJoystickHandler, and the result is
			// wrapped as the C# binding of that class. Local reference handling is the same as for
			// MAudioTrack.
			get {
				if (mJoystickHandler_jfieldId == IntPtr.Zero)
					mJoystickHandler_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mJoystickHandler", "Lorg/libsdl/app/SDLJoystickHandler;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mJoystickHandler_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Org.Libsdl.App.SDLJoystickHandler> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mJoystickHandler_jfieldId == IntPtr.Zero)
					mJoystickHandler_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mJoystickHandler", "Lorg/libsdl/app/SDLJoystickHandler;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, mJoystickHandler_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mLayout']"
		[global::Android.Runtime.Register ("mLayout")]
		protected static global::Android.Views.ViewGroup MLayout {
			// Static field typed as android.view.ViewGroup; the getter wraps the local reference
			// and the setter deletes its temporary one.
			get {
				if (mLayout_jfieldId == IntPtr.Zero)
					mLayout_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mLayout", "Landroid/view/ViewGroup;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mLayout_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mLayout_jfieldId == IntPtr.Zero)
					mLayout_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mLayout", "Landroid/view/ViewGroup;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, mLayout_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mSDLThread']"
		[global::Android.Runtime.Register ("mSDLThread")]
		protected static global::Java.Lang.Thread MSDLThread {
			// Static java.lang.Thread field, exposed as the Java thread wrapper rather than a .NET
			// thread.
			get {
				if (mSDLThread_jfieldId == IntPtr.Zero)
					mSDLThread_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mSDLThread", "Ljava/lang/Thread;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mSDLThread_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Thread> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mSDLThread_jfieldId == IntPtr.Zero)
					mSDLThread_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mSDLThread", "Ljava/lang/Thread;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, mSDLThread_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mSeparateMouseAndTouch']"
		[global::Android.Runtime.Register ("mSeparateMouseAndTouch")]
		public static bool MSeparateMouseAndTouch {
			// Static boolean field mSeparateMouseAndTouch, using the same cached-id pattern as the
			// other boolean fields.
			get {
				if (mSeparateMouseAndTouch_jfieldId == IntPtr.Zero)
					mSeparateMouseAndTouch_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mSeparateMouseAndTouch", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, mSeparateMouseAndTouch_jfieldId);
			}
			set {
				if (mSeparateMouseAndTouch_jfieldId == IntPtr.Zero)
					mSeparateMouseAndTouch_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mSeparateMouseAndTouch", "Z");
				try {
					JNIEnv.SetStaticField (class_ref, mSeparateMouseAndTouch_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mSingleton']"
		[global::Android.Runtime.Register ("mSingleton")]
		protected static global::Android.App.Activity MSingleton {
			// The field is declared as android.app.Activity in Java, so the value comes back as a
			// plain Activity wrapper, not as SDLActivity.
			get {
				if (mSingleton_jfieldId == IntPtr.Zero)
					mSingleton_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mSingleton", "Landroid/app/Activity;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mSingleton_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mSingleton_jfieldId == IntPtr.Zero)
					mSingleton_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mSingleton", "Landroid/app/Activity;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, mSingleton_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mSurface']"
		[global::Android.Runtime.Register ("mSurface")]
		protected static global::Org.Libsdl.App.SDLSurface MSurface {
			// Static field whose signature names org/libsdl/app/SDLSurface, wrapped with that
			// class's binding.
			get {
				if (mSurface_jfieldId == IntPtr.Zero)
					mSurface_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mSurface", "Lorg/libsdl/app/SDLSurface;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mSurface_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Org.Libsdl.App.SDLSurface> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mSurface_jfieldId == IntPtr.Zero)
					mSurface_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mSurface", "Lorg/libsdl/app/SDLSurface;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, mSurface_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='mTextEdit']"
		[global::Android.Runtime.Register ("mTextEdit")]
		protected static global::Android.Views.View MTextEdit {
			// Static field typed as android.view.View.
			get {
				if (mTextEdit_jfieldId == IntPtr.Zero)
					mTextEdit_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mTextEdit", "Landroid/view/View;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mTextEdit_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mTextEdit_jfieldId == IntPtr.Zero)
					mTextEdit_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mTextEdit", "Landroid/view/View;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, mTextEdit_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/field[@name='messageboxSelection']"
		[global::Android.Runtime.Register ("messageboxSelection")]
		protected System.Collections.Generic.IList<int> MessageboxSelection {
			// An instance field with signature "[I", a Java int array, exposed as IList<int>.
			get {
				if (messageboxSelection_jfieldId == IntPtr.Zero)
					messageboxSelection_jfieldId = JNIEnv.GetFieldID (class_ref, "messageboxSelection", "[I");
				// JavaArray<int>.FromJniHandle wraps the array reference from GetObjectField;
				// TransferLocalRef gives that local reference to the list wrapper.
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (JNIEnv.GetObjectField (Handle, messageboxSelection_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (messageboxSelection_jfieldId == IntPtr.Zero)
					messageboxSelection_jfieldId = JNIEnv.GetFieldID (class_ref, "messageboxSelection", "[I");
				// JavaArray<int>.ToLocalJniHandle turns the given list into a local reference to a
				// Java int array, which is then stored in the instance field and deleted in the
				// finally block.
				IntPtr native_value = global::Android.Runtime.JavaArray<int>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, messageboxSelection_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr id_getContext;
		public static global::Android.Content.Context Context {
			[global::Android.Runtime.Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
			get {
				// Method ids are cached the same way as field ids; "()Landroid/content/Context;"
				// selects the static getContext that takes no arguments.
				if (id_getContext == IntPtr.Zero)
					id_getContext = JNIEnv.GetStaticMethodID (class_ref, "getContext", "()Landroid/content/Context;");
				try {
					// CallStaticObjectMethod returns a local reference, and TransferLocalRef
					// passes it to the Context wrapper.
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getContext), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getNativeSurface;
		public static global::Android.Views.Surface NativeSurface {
			[global::Android.Runtime.Register ("getNativeSurface", "()Landroid/view/Surface;", "GetGetNativeSurfaceHandler")]
			get {
				if (id_getNativeSurface == IntPtr.Zero)
					id_getNativeSurface = JNIEnv.GetStaticMethodID (class_ref, "getNativeSurface", "()Landroid/view/Surface;");
				try {
					// Calls the static Java getNativeSurface and wraps the returned local
					// reference as an android.view.Surface.
					return global::Java.Lang.Object.GetObject<global::Android.Views.Surface> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getNativeSurface), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_audioInit_IZZI;

		static IntPtr id_audioQuit;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='audioQuit' and count(parameter)=0]"
		[global::Android.Runtime.Register ("audioQuit", "()V", "")]
		public static unsafe void AudioQuit ()
		{
			// Each static void wrapper below follows the same steps: resolve the method id once
			// with signature "()V", then call it on class_ref with no arguments.
			if (id_audioQuit == IntPtr.Zero)
				id_audioQuit = JNIEnv.GetStaticMethodID (class_ref, "audioQuit", "()V");
			try {
				// Runs the Java static audioQuit on the calling thread; whatever it does happens
				// in Java before this returns.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_audioQuit);
			} finally {
			}
		}

		static IntPtr id_audioWriteByteBuffer_arrayB;
		static IntPtr id_audioWriteShortBuffer_arrayS;
		static IntPtr id_createSurface_Landroid_app_Activity_;
		static IntPtr id_dispatchKeyEvent_Landroid_view_KeyEvent_;

		/// <summary>
		/// Cached delegate for the Java-to-managed call; keeping it in a static field holds it for
		/// the whole process, so the same delegate is returned each time.
		/// </summary>
		static Delegate cb_getSystemServiceFromUiThread_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first request. JNINativeWrapper.CreateDelegate wraps
		/// n_GetSystemServiceFromUiThread_Ljava_lang_String_ so that managed exceptions are handled
		/// at the JNI boundary.
		/// </summary>
		static Delegate GetGetSystemServiceFromUiThread_Ljava_lang_String_Handler ()
		{
			if (cb_getSystemServiceFromUiThread_Ljava_lang_String_ == null)
				cb_getSystemServiceFromUiThread_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSystemServiceFromUiThread_Ljava_lang_String_);
			return cb_getSystemServiceFromUiThread_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java. jnienv and native__this come first, followed by the Java string
		/// argument; the IntPtr result goes back to Java as an object reference.
		/// </summary>
		static IntPtr n_GetSystemServiceFromUiThread_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer because the this reference belongs to the Java caller for the length
			// of the call; the wrapper only borrows it.
			Org.Libsdl.App.SDLActivity __this = global::Java.Lang.Object.GetObject<Org.Libsdl.App.SDLActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string to a .NET string without taking over the caller's
			// reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local reference, which becomes the return
			// value seen by Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetSystemServiceFromUiThread (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getSystemServiceFromUiThread_Ljava_lang_String_;
		static IntPtr id_handleJoystickMotionEvent_Landroid_view_MotionEvent_;

		static IntPtr id_handleNativeExit;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='handleNativeExit' and count(parameter)=0]"
		[global::Android.Runtime.Register ("handleNativeExit", "()V", "")]
		public static unsafe void HandleNativeExit ()
		{
			// Calls the static Java handleNativeExit with no arguments.
			if (id_handleNativeExit == IntPtr.Zero)
				id_handleNativeExit = JNIEnv.GetStaticMethodID (class_ref, "handleNativeExit", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_handleNativeExit);
			} finally {
			}
		}

		static IntPtr id_handlePause;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='handlePause' and count(parameter)=0]"
		[global::Android.Runtime.Register ("handlePause", "()V", "")]
		public static unsafe void HandlePause ()
		{
			// Calls the static Java handlePause.
			if (id_handlePause == IntPtr.Zero)
				id_handlePause = JNIEnv.GetStaticMethodID (class_ref, "handlePause", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_handlePause);
			} finally {
			}
		}

		static IntPtr id_handleResume;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='handleResume' and count(parameter)=0]"
		[global::Android.Runtime.Register ("handleResume", "()V", "")]
		public static unsafe void HandleResume ()
		{
			// Calls the static Java handleResume.
			if (id_handleResume == IntPtr.Zero)
				id_handleResume = JNIEnv.GetStaticMethodID (class_ref, "handleResume", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_handleResume);
			} finally {
			}
		}

		static IntPtr id_initialize;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='initialize' and count(parameter)=0]"
		[global::Android.Runtime.Register ("initialize", "()V", "")]
		public static unsafe void Initialize ()
		{
			// Calls the static Java initialize, a static method of the class and not a
			// constructor.
			if (id_initialize == IntPtr.Zero)
				id_initialize = JNIEnv.GetStaticMethodID (class_ref, "initialize", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_initialize);
			} finally {
			}
		}

		static IntPtr id_inputGetInputDeviceIds_I;

		/// <summary>
		/// Delegate cache for the message box callback; the Func type lists jnienv, this, one int,
		/// six object references and an int result, in the same order as the Java parameters.
		/// </summary>
		static Delegate cb_messageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayI;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate for n_MessageboxShowMessageBox_... once and returns the
		/// cached one after that.
		/// </summary>
		static Delegate GetMessageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayIHandler ()
		{
			if (cb_messageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayI == null)
				cb_messageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int>) n_MessageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayI);
			return cb_messageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayI;
		}

		/// <summary>
		/// Java calls this with an int, two strings, two int arrays, a string array and one more
		/// int array. The arrays act as in-out parameters: managed changes are written back before
		/// returning.
		/// </summary>
		static int n_MessageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayI (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5, IntPtr native_p6)
		{
			// The Java this reference is borrowed for the length of the call, hence DoNotTransfer.
			Org.Libsdl.App.SDLActivity __this = global::Java.Lang.Object.GetObject<Org.Libsdl.App.SDLActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetArray makes managed arrays from the Java arrays; typeof(int) and
			// typeof(string) choose the element conversion.
			int[] p3 = (int[]) JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (int));
			int[] p4 = (int[]) JNIEnv.GetArray (native_p4, JniHandleOwnership.DoNotTransfer, typeof (int));
			string[] p5 = (string[]) JNIEnv.GetArray (native_p5, JniHandleOwnership.DoNotTransfer, typeof (string));
			int[] p6 = (int[]) JNIEnv.GetArray (native_p6, JniHandleOwnership.DoNotTransfer, typeof (int));
			// The managed method works on the managed arrays, so its changes are not yet visible
			// to Java at this point.
			int __ret = __this.MessageboxShowMessageBox (p0, p1, p2, p3, p4, p5, p6);
			// Each non-null array is copied back into its Java array, so the Java caller sees
			// element changes. For example, if p6[0] is set to 2, element 0 of the Java array
			// holds 2 after return. A null Java array gives null here and is skipped.
			if (p3 != null)
				JNIEnv.CopyArray (p3, native_p3);
			if (p4 != null)
				JNIEnv.CopyArray (p4, native_p4);
			if (p5 != null)
				JNIEnv.CopyArray (p5, native_p5);
			if (p6 != null)
				JNIEnv.CopyArray (p6, native_p6);
			// The int result goes back to Java unchanged after all the copy-backs are done.
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_messageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayI;
		static IntPtr id_nativeAddJoystick_ILjava_lang_String_IIIII;
		static IntPtr id_nativeGetHint_Ljava_lang_String_;
		static IntPtr id_nativeInit_Ljava_lang_Object_Ljava_lang_String_;

		static IntPtr id_nativeLowMemory;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='nativeLowMemory' and count(parameter)=0]"
		[global::Android.Runtime.Register ("nativeLowMemory", "()V", "")]
		public static unsafe void NativeLowMemory ()
		{
			// Calls the static Java nativeLowMemory with no arguments.
			if (id_nativeLowMemory == IntPtr.Zero)
				id_nativeLowMemory = JNIEnv.GetStaticMethodID (class_ref, "nativeLowMemory", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_nativeLowMemory);
			} finally {
			}
		}

		static IntPtr id_nativePause;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='nativePause' and count(parameter)=0]"
		[global::Android.Runtime.Register ("nativePause", "()V", "")]
		public static unsafe void NativePause ()
		{
			// Calls the static Java nativePause.
			if (id_nativePause == IntPtr.Zero)
				id_nativePause = JNIEnv.GetStaticMethodID (class_ref, "nativePause", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_nativePause);
			} finally {
			}
		}

		static IntPtr id_nativeQuit;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='nativeQuit' and count(parameter)=0]"
		[global::Android.Runtime.Register ("nativeQuit", "()V", "")]
		public static unsafe void NativeQuit ()
		{
			// Calls the static Java nativeQuit.
			if (id_nativeQuit == IntPtr.Zero)
				id_nativeQuit = JNIEnv.GetStaticMethodID (class_ref, "nativeQuit", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_nativeQuit);
			} finally {
			}
		}

		static IntPtr id_nativeRemoveJoystick_I;

		static IntPtr id_nativeResume;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='nativeResume' and count(parameter)=0]"
		[global::Android.Runtime.Register ("nativeResume", "()V", "")]
		public static unsafe void NativeResume ()
		{
			// Calls the static Java nativeResume.
			if (id_nativeResume == IntPtr.Zero)
				id_nativeResume = JNIEnv.GetStaticMethodID (class_ref, "nativeResume", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_nativeResume);
			} finally {
			}
		}

		static Delegate cb_onCreateDialog_ILandroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the wrapped delegate for the Java onCreateDialog(int, Bundle) call into managed
		/// code.
		/// </summary>
		static Delegate GetOnCreateDialog_ILandroid_os_Bundle_Handler ()
		{
			if (cb_onCreateDialog_ILandroid_os_Bundle_ == null)
				cb_onCreateDialog_ILandroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_OnCreateDialog_ILandroid_os_Bundle_);
			return cb_onCreateDialog_ILandroid_os_Bundle_;
		}

		/// <summary>
		/// The int argument arrives as a plain value; only the Bundle and the result need reference
		/// conversion.
		/// </summary>
		static IntPtr n_OnCreateDialog_ILandroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			Org.Libsdl.App.SDLActivity __this = global::Java.Lang.Object.GetObject<Org.Libsdl.App.SDLActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Bundle is wrapped without taking over the caller's reference.
			global::Android.OS.Bundle p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed OnCreateDialog result is returned as a new local reference for the Java
			// caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OnCreateDialog (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_onCreateDialog_ILandroid_os_Bundle_;

		static IntPtr id_onDestroy;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='onDestroy' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onDestroy", "()V", "")]
		public static unsafe void OnDestroy ()
		{
			// Calls a static Java onDestroy on the class, not an instance lifecycle callback on an
			// object.
			if (id_onDestroy == IntPtr.Zero)
				id_onDestroy = JNIEnv.GetStaticMethodID (class_ref, "onDestroy", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_onDestroy);
			} finally {
			}
		}

		static Delegate cb_onLoadLibrary_Ljava_util_ArrayList_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the wrapped delegate for the Java onLoadLibrary call that takes a
		/// java.util.ArrayList.
		/// </summary>
		static Delegate GetOnLoadLibrary_Ljava_util_ArrayList_Handler ()
		{
			if (cb_onLoadLibrary_Ljava_util_ArrayList_ == null)
				cb_onLoadLibrary_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnLoadLibrary_Ljava_util_ArrayList_);
			return cb_onLoadLibrary_Ljava_util_ArrayList_;
		}

		static bool n_OnLoadLibrary_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Org.Libsdl.App.SDLActivity __this = global::Java.Lang.Object.GetObject<Org.Libsdl.App.SDLActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList<string>.FromJniHandle wraps the Java ArrayList as IList<string>, borrowing
			// the caller's reference.
			System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// The bool result of the managed OnLoadLibrary goes back to Java as its return value.
			bool __ret = __this.OnLoadLibrary (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_onLoadLibrary_Ljava_util_ArrayList_;

		static IntPtr id_onLowMemory;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='onLowMemory' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onLowMemory", "()V", "")]
		public static unsafe void OnLowMemory ()
		{
			// Calls the static Java onLowMemory.
			if (id_onLowMemory == IntPtr.Zero)
				id_onLowMemory = JNIEnv.GetStaticMethodID (class_ref, "onLowMemory", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_onLowMemory);
			} finally {
			}
		}

		static IntPtr id_onNativeAccel_FFF;
		static IntPtr id_onNativeDropFile_Ljava_lang_String_;
		static IntPtr id_onNativeHat_IIII;
		static IntPtr id_onNativeJoy_IIF;
		static IntPtr id_onNativeKeyDown_I;
		static IntPtr id_onNativeKeyUp_I;

		static IntPtr id_onNativeKeyboardFocusLost;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='onNativeKeyboardFocusLost' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onNativeKeyboardFocusLost", "()V", "")]
		public static unsafe void OnNativeKeyboardFocusLost ()
		{
			// Calls the static Java onNativeKeyboardFocusLost with no arguments.
			if (id_onNativeKeyboardFocusLost == IntPtr.Zero)
				id_onNativeKeyboardFocusLost = JNIEnv.GetStaticMethodID (class_ref, "onNativeKeyboardFocusLost", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_onNativeKeyboardFocusLost);
			} finally {
			}
		}

		static IntPtr id_onNativeMouse_IIFF;
		static IntPtr id_onNativePadDown_II;
		static IntPtr id_onNativePadUp_II;
		static IntPtr id_onNativeResize_IIIF;

		static IntPtr id_onNativeSurfaceChanged;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='onNativeSurfaceChanged' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onNativeSurfaceChanged", "()V", "")]
		public static unsafe void OnNativeSurfaceChanged ()
		{
			// Calls the static Java onNativeSurfaceChanged.
			if (id_onNativeSurfaceChanged == IntPtr.Zero)
				id_onNativeSurfaceChanged = JNIEnv.GetStaticMethodID (class_ref, "onNativeSurfaceChanged", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_onNativeSurfaceChanged);
			} finally {
			}
		}

		static IntPtr id_onNativeSurfaceDestroyed;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='onNativeSurfaceDestroyed' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onNativeSurfaceDestroyed", "()V", "")]
		public static unsafe void OnNativeSurfaceDestroyed ()
		{
			// Calls the static Java onNativeSurfaceDestroyed.
			if (id_onNativeSurfaceDestroyed == IntPtr.Zero)
				id_onNativeSurfaceDestroyed = JNIEnv.GetStaticMethodID (class_ref, "onNativeSurfaceDestroyed", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_onNativeSurfaceDestroyed);
			} finally {
			}
		}

		static IntPtr id_onNativeTouch_IIIFFF;

		static IntPtr id_onPause;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='onPause' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onPause", "()V", "")]
		public static unsafe void OnPause ()
		{
			// Calls a static Java onPause on the class itself.
			if (id_onPause == IntPtr.Zero)
				id_onPause = JNIEnv.GetStaticMethodID (class_ref, "onPause", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_onPause);
			} finally {
			}
		}

		static IntPtr id_onResume;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='onResume' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onResume", "()V", "")]
		public static unsafe void OnResume ()
		{
			// Calls a static Java onResume on the class itself.
			if (id_onResume == IntPtr.Zero)
				id_onResume = JNIEnv.GetStaticMethodID (class_ref, "onResume", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_onResume);
			} finally {
			}
		}

		static Delegate cb_onUnhandledMessage_ILjava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the wrapped delegate for the Java onUnhandledMessage(int, Object) call.
		/// </summary>
		static Delegate GetOnUnhandledMessage_ILjava_lang_Object_Handler ()
		{
			if (cb_onUnhandledMessage_ILjava_lang_Object_ == null)
				cb_onUnhandledMessage_ILjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, bool>) n_OnUnhandledMessage_ILjava_lang_Object_);
			return cb_onUnhandledMessage_ILjava_lang_Object_;
		}

		static bool n_OnUnhandledMessage_ILjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			Org.Libsdl.App.SDLActivity __this = global::Java.Lang.Object.GetObject<Org.Libsdl.App.SDLActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is typed as java.lang.Object, so it is wrapped as the base Java object
			// type; any narrower type has to be obtained by the managed code.
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnUnhandledMessage (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_onUnhandledMessage_ILjava_lang_Object_;
		static IntPtr id_onWindowFocusChanged_Z;
		static IntPtr id_openAPKExpansionInputStream_Ljava_lang_String_;

		static Delegate cb_openAPKExtensionInputStream_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the wrapped delegate for the Java openAPKExtensionInputStream(String) call.
		/// </summary>
		static Delegate GetOpenAPKExtensionInputStream_Ljava_lang_String_Handler ()
		{
			if (cb_openAPKExtensionInputStream_Ljava_lang_String_ == null)
				cb_openAPKExtensionInputStream_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenAPKExtensionInputStream_Ljava_lang_String_);
			return cb_openAPKExtensionInputStream_Ljava_lang_String_;
		}

		static IntPtr n_OpenAPKExtensionInputStream_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Org.Libsdl.App.SDLActivity __this = global::Java.Lang.Object.GetObject<Org.Libsdl.App.SDLActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed OpenAPKExtensionInputStream returns a .NET Stream;
			// InputStreamAdapter.ToLocalJniHandle exposes it to Java as a java.io.InputStream
			// local reference.
			IntPtr __ret = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (__this.OpenAPKExtensionInputStream (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_openAPKExtensionInputStream_Ljava_lang_String_;

		static IntPtr id_pollInputDevices;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='pollInputDevices' and count(parameter)=0]"
		[global::Android.Runtime.Register ("pollInputDevices", "()V", "")]
		public static unsafe void PollInputDevices ()
		{
			// Calls the static Java pollInputDevices.
			if (id_pollInputDevices == IntPtr.Zero)
				id_pollInputDevices = JNIEnv.GetStaticMethodID (class_ref, "pollInputDevices", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_pollInputDevices);
			} finally {
			}
		}

		static IntPtr id_sendCommand_ILjava_lang_Object_;
		static IntPtr id_sendMessage_II;
		static IntPtr id_setActivityTitle_Ljava_lang_String_;
		static IntPtr id_showTextInput_IIII;

		/// <summary>
		/// Binds the nested Java class SDLActivity$SDLCommandHandler, a subclass of
		/// android.os.Handler, using the same construction and dispatch pattern as the outer class.
		/// </summary>
		[global::Android.Runtime.Register ("org/libsdl/app/SDLActivity$SDLCommandHandler", DoNotGenerateAcw=true)]
		protected internal class SDLCommandHandler : global::Android.OS.Handler {

			/// <summary>
			/// The new modifier hides the cache and class_ref inherited through Handler, so this
			/// type resolves its own nested Java class and not the base class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/libsdl/app/SDLActivity$SDLCommandHandler", ref java_class_handle);
				}
			}

			/// <summary>
			/// Points dispatch at the nested Java class, paired with ThresholdType below.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SDLCommandHandler); }
			}

			/// <summary>
			/// Wraps an existing Java handler object; the transfer argument decides whether the
			/// reference is taken over.
			/// </summary>
			protected SDLCommandHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity.SDLCommandHandler']/constructor[@name='SDLActivity.SDLCommandHandler' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			protected SDLCommandHandler () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when the base constructor has already bound a Java object.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass is created through its own registered Java type, as in
					// the outer constructor.
					if (GetType () != typeof (SDLCommandHandler)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// The exact type uses the cached no-argument constructor id of the nested
					// class, then allocates and initializes the object in two steps.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

		}

		/// <java-name>
		/// org/libsdl/app/SDLActivity$ShowTextInputTask
		/// </java-name>
		[global::Android.Runtime.Register ("org/libsdl/app/SDLActivity$ShowTextInputTask", DoNotGenerateAcw=true)]
		public class ShowTextInputTask : global::Java.Lang.Object, global::Java.Lang.IRunnable {
			/// <summary>
			/// Cached field ids for the task's four int instance fields, each filled on first
			/// access of the matching property.
			/// </summary>
			static IntPtr h_jfieldId;
			static IntPtr w_jfieldId;
			static IntPtr x_jfieldId;
			static IntPtr y_jfieldId;
			/// <summary>
			/// Separate class cache for SDLActivity$ShowTextInputTask; the new modifier keeps it
			/// apart from the base class's cache.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/libsdl/app/SDLActivity$ShowTextInputTask", ref java_class_handle);
				}
			}

			/// <summary>
			/// Run compares GetType() with ThresholdType, and uses ThresholdClass for the
			/// nonvirtual call.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ShowTextInputTask); }
			}

			protected ShowTextInputTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_IIII;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity.ShowTextInputTask']/field[@name='h']"
			[global::Android.Runtime.Register ("h")]
			public int H {
				// Reads the Java instance field h through Handle, so the task must be bound to a
				// Java object.
				get {
					if (h_jfieldId == IntPtr.Zero)
						h_jfieldId = JNIEnv.GetFieldID (class_ref, "h", "I");
					return JNIEnv.GetIntField (Handle, h_jfieldId);
				}
				set {
					if (h_jfieldId == IntPtr.Zero)
						h_jfieldId = JNIEnv.GetFieldID (class_ref, "h", "I");
					try {
						JNIEnv.SetField (Handle, h_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity.ShowTextInputTask']/field[@name='w']"
			[global::Android.Runtime.Register ("w")]
			public int W {
				// The w field, read and written on this task's Java object with the same cached-id
				// pattern as H.
				get {
					if (w_jfieldId == IntPtr.Zero)
						w_jfieldId = JNIEnv.GetFieldID (class_ref, "w", "I");
					return JNIEnv.GetIntField (Handle, w_jfieldId);
				}
				set {
					if (w_jfieldId == IntPtr.Zero)
						w_jfieldId = JNIEnv.GetFieldID (class_ref, "w", "I");
					try {
						JNIEnv.SetField (Handle, w_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity.ShowTextInputTask']/field[@name='x']"
			[global::Android.Runtime.Register ("x")]
			public int X {
				// The x field of the task's Java object.
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "I");
					return JNIEnv.GetIntField (Handle, x_jfieldId);
				}
				set {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "I");
					try {
						JNIEnv.SetField (Handle, x_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity.ShowTextInputTask']/field[@name='y']"
			[global::Android.Runtime.Register ("y")]
			public int Y {
				// The y field of the task's Java object.
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "I");
					return JNIEnv.GetIntField (Handle, y_jfieldId);
				}
				set {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "I");
					try {
						JNIEnv.SetField (Handle, y_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to run on this task.
			/// </summary>
			static Delegate cb_run;
#pragma warning disable 0169
			/// <summary>
			/// The Register attribute on Run names this method, which supplies the wrapped delegate
			/// for n_Run, built once.
			/// </summary>
			static Delegate GetRunHandler ()
			{
				if (cb_run == null)
					cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
				return cb_run;
			}

			/// <summary>
			/// Called from Java when run is invoked. It finds the managed wrapper and calls the
			/// virtual Run, so a managed override takes effect.
			/// </summary>
			static void n_Run (IntPtr jnienv, IntPtr native__this)
			{
				// Borrows the Java this reference to find the matching managed wrapper.
				global::Org.Libsdl.App.SDLActivity.ShowTextInputTask __this = global::Java.Lang.Object.GetObject<global::Org.Libsdl.App.SDLActivity.ShowTextInputTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Run ();
			}
#pragma warning restore 0169

			static IntPtr id_run;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity.ShowTextInputTask']/method[@name='run' and count(parameter)=0]"
			[global::Android.Runtime.Register ("run", "()V", "GetRunHandler")]
			public virtual unsafe void Run ()
			{
				// The id for a virtual call to run is cached; the nonvirtual branch below looks
				// its id up on each call.
				if (id_run == IntPtr.Zero)
					id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
				try {
					// The exact type calls run virtually. A managed subclass instead calls the
					// base Java run nonvirtually, because a virtual call would return through
					// n_Run to the managed override and recurse when that override calls
					// base.Run().
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_run);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
				} finally {
				}
			}

		}
	}
}
