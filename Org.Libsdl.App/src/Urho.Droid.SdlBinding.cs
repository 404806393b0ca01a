/*
 * Binds the Java class SDLJoystickHandler to a managed wrapper over JNI, in both directions.
 * Managed calls to PollInputDevices look up and cache a Java method ID, then invoke it on the
 * wrapped handle. Java calls into handleMotionEvent and pollInputDevices arrive through static
 * connector methods, named in the Register attribute, whose delegates are created on first request
 * and cached in static fields.
 */
using System;
using Android.Runtime;

namespace Org.Libsdl.App {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLJoystickHandler']"
	[global::Android.Runtime.Register ("org/libsdl/app/SDLJoystickHandler", DoNotGenerateAcw=true)]
	public partial class SDLJoystickHandler : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass stores the class reference in java_class_handle through the ref
				// argument, so the lookup runs once and later reads reuse it.
				return JNIEnv.FindClass ("org/libsdl/app/SDLJoystickHandler", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SDLJoystickHandler); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether this wrapper takes ownership of
		/// the JNI reference.
		/// </summary>
		protected SDLJoystickHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_handleMotionEvent_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		static Delegate GetHandleMotionEvent_Landroid_view_MotionEvent_Handler ()
		{
			// The delegate is built once and cached, so repeated registration requests return the
			// same instance.
			if (cb_handleMotionEvent_Landroid_view_MotionEvent_ == null)
				cb_handleMotionEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_HandleMotionEvent_Landroid_view_MotionEvent_);
			return cb_handleMotionEvent_Landroid_view_MotionEvent_;
		}

		static bool n_HandleMotionEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because both handles belong to the Java caller, so these
			// wrappers must not release them.
			global::Org.Libsdl.App.SDLJoystickHandler __this = global::Java.Lang.Object.GetObject<global::Org.Libsdl.App.SDLJoystickHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.HandleMotionEvent (p0);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_pollInputDevices;
#pragma warning disable 0169
		static Delegate GetPollInputDevicesHandler ()
		{
			if (cb_pollInputDevices == null)
				cb_pollInputDevices = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PollInputDevices);
			return cb_pollInputDevices;
		}

		static void n_PollInputDevices (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Libsdl.App.SDLJoystickHandler __this = global::Java.Lang.Object.GetObject<global::Org.Libsdl.App.SDLJoystickHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PollInputDevices ();
		}
#pragma warning restore 0169

		static IntPtr id_handleMotionEvent_Landroid_view_MotionEvent_;
		static IntPtr id_pollInputDevices;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLJoystickHandler']/method[@name='pollInputDevices' and count(parameter)=0]"
		[Register ("pollInputDevices", "()V", "GetPollInputDevicesHandler")]
		public virtual unsafe void PollInputDevices ()
		{
			// Zero means the method ID has not been looked up yet; after the first call the cached
			// value is reused.
			if (id_pollInputDevices == IntPtr.Zero)
				id_pollInputDevices = JNIEnv.GetMethodID (class_ref, "pollInputDevices", "()V");
			try {

				// For the exact bound type a normal virtual Java call is made. For a managed
				// subclass, a nonvirtual call reaches the Java base implementation directly, so an
				// override that calls base is not sent back into itself.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_pollInputDevices);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pollInputDevices", "()V"));
			} finally {
			}
		}

	}
}
