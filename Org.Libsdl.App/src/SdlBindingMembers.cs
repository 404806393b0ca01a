/*
 * Wraps members of SDL's Java classes so C# code can call them through JNI. Each method looks up
 * the Java method ID on its first call and keeps it in a static field. It then converts its
 * arguments into JNI values, calls into Java and wraps the result. Any JNI local references it
 * created are released in a finally block. A call on an instance whose runtime type is exactly
 * ThresholdType dispatches virtually. Any other type calls the ThresholdClass implementation
 * non-virtually.
 */
using System;
using Android.Runtime;

namespace Org.Libsdl.App {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLSurface']"
	[global::Android.Runtime.Register ("org/libsdl/app/SDLSurface", DoNotGenerateAcw=true)]
	public partial class SDLSurface : global::Android.Views.View {

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the base whether this wrapper
		/// takes over the JNI reference or only borrows it.
		/// </summary>
		protected SDLSurface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	public partial class SDLActivity {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='getSystemServiceFromUiThread' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getSystemServiceFromUiThread", "(Ljava/lang/String;)Ljava/lang/Object;", "GetGetSystemServiceFromUiThread_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object GetSystemServiceFromUiThread (string p0)
		{
			// A zero ID means the lookup has not run yet; after the first call the cached ID is
			// reused, so later calls skip GetMethodID.
			if (id_getSystemServiceFromUiThread_Ljava_lang_String_ == IntPtr.Zero)
				id_getSystemServiceFromUiThread_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getSystemServiceFromUiThread", "(Ljava/lang/String;)Ljava/lang/Object;");
			// Creates a Java string as a JNI local reference, which stays valid only until it is
			// deleted in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One JValue slot for each Java parameter, in the order of the signature; stack
				// memory needs no freeing.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// A managed subclass takes the non-virtual path so the call reaches the Java
				// implementation instead of dispatching back to a C# override, which could
				// recurse.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getSystemServiceFromUiThread_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSystemServiceFromUiThread", "(Ljava/lang/String;)Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so repeated calls do not leak local
				// references; the returned object's reference is owned by the wrapper through
				// TransferLocalRef.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='messageboxShowMessageBox' and count(parameter)=7 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int[]'] and parameter[5][@type='int[]'] and parameter[6][@type='java.lang.String[]'] and parameter[7][@type='int[]']]"
		[global::Android.Runtime.Register ("messageboxShowMessageBox", "(ILjava/lang/String;Ljava/lang/String;[I[I[Ljava/lang/String;[I)I", "GetMessageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayIHandler")]
		public virtual unsafe int MessageboxShowMessageBox (int p0, string p1, string p2, int[] p3, int[] p4, string[] p5, int[] p6)
		{
			// The method ID is cached on first use, just as in GetSystemServiceFromUiThread.
			if (id_messageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayI == IntPtr.Zero)
				id_messageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayI = JNIEnv.GetMethodID (class_ref, "messageboxShowMessageBox", "(ILjava/lang/String;Ljava/lang/String;[I[I[Ljava/lang/String;[I)I");
			// The two strings and four arrays each become a JNI local reference, and each one is
			// released in the finally block.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// NewArray copies the managed elements into a new Java array; changes made on the Java
			// side are not seen by the caller until the copy back below.
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			IntPtr native_p4 = JNIEnv.NewArray (p4);
			IntPtr native_p5 = JNIEnv.NewArray (p5);
			IntPtr native_p6 = JNIEnv.NewArray (p6);
			try {
				// The seven slots follow the signature: an int, two strings, two int arrays, a
				// string array and an int array; the int goes in by value.
				JValue* __args = stackalloc JValue [7];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (native_p4);
				__args [5] = new JValue (native_p5);
				__args [6] = new JValue (native_p6);
				// The int result comes back directly, so no wrapper or ownership transfer is
				// needed.
				if (((object) this).GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_messageboxShowMessageBox_ILjava_lang_String_Ljava_lang_String_arrayIarrayIarrayLjava_lang_String_arrayI, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "messageboxShowMessageBox", "(ILjava/lang/String;Ljava/lang/String;[I[I[Ljava/lang/String;[I)I"), __args);
			} finally {
				// The strings are only inputs, so they are deleted without any copy back.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				// A null managed array is skipped entirely, with no copy back and no delete.
				if (p3 != null) {
					// Copies the Java array's elements back into p3, so any element the Java
					// method wrote shows up in the caller's array; the same holds for p4 to p6.
					JNIEnv.CopyArray (native_p3, p3);
					JNIEnv.DeleteLocalRef (native_p3);
				}
				if (p4 != null) {
					JNIEnv.CopyArray (native_p4, p4);
					JNIEnv.DeleteLocalRef (native_p4);
				}
				if (p5 != null) {
					JNIEnv.CopyArray (native_p5, p5);
					JNIEnv.DeleteLocalRef (native_p5);
				}
				if (p6 != null) {
					JNIEnv.CopyArray (native_p6, p6);
					JNIEnv.DeleteLocalRef (native_p6);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='onCreateDialog' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("onCreateDialog", "(ILandroid/os/Bundle;)Landroid/app/Dialog;", "GetOnCreateDialog_ILandroid_os_Bundle_Handler")]
		protected virtual unsafe global::Android.App.Dialog OnCreateDialog (int p0, global::Android.OS.Bundle p1)
		{
			// Neither argument creates a local reference, so this method needs no try/finally.
			if (id_onCreateDialog_ILandroid_os_Bundle_ == IntPtr.Zero)
				id_onCreateDialog_ILandroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onCreateDialog", "(ILandroid/os/Bundle;)Landroid/app/Dialog;");
			// Two slots: the int by value and the Bundle as its existing JNI handle.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The Java dialog is wrapped with TransferLocalRef, so the returned Dialog takes over
			// its local reference.
			if (((object) this).GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Android.App.Dialog> (JNIEnv.CallObjectMethod (Handle, id_onCreateDialog_ILandroid_os_Bundle_, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Android.App.Dialog> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onCreateDialog", "(ILandroid/os/Bundle;)Landroid/app/Dialog;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='onLoadLibrary' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("onLoadLibrary", "(Ljava/util/ArrayList;)Z", "GetOnLoadLibrary_Ljava_util_ArrayList_Handler")]
		public virtual unsafe bool OnLoadLibrary (global::System.Collections.Generic.IList<string> p0)
		{
			if (id_onLoadLibrary_Ljava_util_ArrayList_ == IntPtr.Zero)
				id_onLoadLibrary_Ljava_util_ArrayList_ = JNIEnv.GetMethodID (class_ref, "onLoadLibrary", "(Ljava/util/ArrayList;)Z");
			// Builds a Java list from the managed strings as a local reference; the list holds its
			// own copy, so it is released after the call.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_onLoadLibrary_Ljava_util_ArrayList_, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onLoadLibrary", "(Ljava/util/ArrayList;)Z"), __args);
			} finally {
				// Deletes the list reference whether the call returned or threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='onUnhandledMessage' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("onUnhandledMessage", "(ILjava/lang/Object;)Z", "GetOnUnhandledMessage_ILjava_lang_Object_Handler")]
		public virtual unsafe bool OnUnhandledMessage (int p0, global::Java.Lang.Object p1)
		{
			// The method ID is cached on first use.
			if (id_onUnhandledMessage_ILjava_lang_Object_ == IntPtr.Zero)
				id_onUnhandledMessage_ILjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onUnhandledMessage", "(ILjava/lang/Object;)Z");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// The object is passed as its existing handle and is not deleted here, because this
			// method did not create it.
			__args [1] = new JValue (p1);
			if (((object) this).GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_onUnhandledMessage_ILjava_lang_Object_, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onUnhandledMessage", "(ILjava/lang/Object;)Z"), __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLActivity']/method[@name='openAPKExtensionInputStream' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("openAPKExtensionInputStream", "(Ljava/lang/String;)Ljava/io/InputStream;", "GetOpenAPKExtensionInputStream_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.IO.Stream OpenAPKExtensionInputStream (string p0)
		{
			// The method ID is cached on first use.
			if (id_openAPKExtensionInputStream_Ljava_lang_String_ == IntPtr.Zero)
				id_openAPKExtensionInputStream_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "openAPKExtensionInputStream", "(Ljava/lang/String;)Ljava/io/InputStream;");
			// A Java string local reference for the argument, deleted in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// InputStreamInvoker exposes the returned Java InputStream as a .NET Stream and
				// takes ownership of its local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_openAPKExtensionInputStream_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "openAPKExtensionInputStream", "(Ljava/lang/String;)Ljava/io/InputStream;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the argument string is released; the stream's reference belongs to the
				// returned wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}

	public partial class SDLJoystickHandler {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.libsdl.app']/class[@name='SDLJoystickHandler']/method[@name='handleMotionEvent' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("handleMotionEvent", "(Landroid/view/MotionEvent;)Z", "GetHandleMotionEvent_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool HandleMotionEvent (global::Android.Views.MotionEvent p0)
		{
			// The method ID is cached on first use.
			if (id_handleMotionEvent_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_handleMotionEvent_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "handleMotionEvent", "(Landroid/view/MotionEvent;)Z");
			JValue* __args = stackalloc JValue [1];
			// The MotionEvent goes in as its existing handle; nothing is allocated, so there is
			// nothing to release.
			__args [0] = new JValue (p0);
			// The handle is read through a cast to Java.Lang.Object; the exact-type check chooses
			// between a virtual and a non-virtual call.
			if (((object) this).GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_handleMotionEvent_Landroid_view_MotionEvent_, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleMotionEvent", "(Landroid/view/MotionEvent;)Z"), __args);
		}
	}
}
