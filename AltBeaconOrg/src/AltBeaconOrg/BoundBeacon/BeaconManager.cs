/*
 * Wraps a Java beacon-manager class and its three nested Java classes for C# through JNI. C#
 * callers can bind consumers, add and remove range and monitor notifiers, start and stop ranging
 * or monitoring of regions, and set scan periods and other options held on the Java side. Most
 * members follow one path: resolve a JNI field or method ID once, cache it in a static IntPtr,
 * pack the arguments into a stack-allocated JValue array, and call Java on the object's Handle or,
 * for static members, on class_ref. Virtual members call Java virtually when the runtime type is
 * exactly the bound type and nonvirtually otherwise. Each static n_ method, reached through a
 * cached delegate that its Get...Handler method returns, lets a Java call on a managed subclass's
 * peer reach the C# override. Local references made for strings and objects are either handed to a
 * wrapper with TransferLocalRef or deleted in a finally block.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

using Java.Interop;

namespace AltBeaconOrg.BoundBeacon {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']"
	[Register ("org/altbeacon/beacon/BeaconManager", DoNotGenerateAcw=true)]
	public class BeaconManager : Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='client']"
		[Register ("client")]
		protected static AltBeaconOrg.BoundBeacon.BeaconManager Client {
			// Reads the Java static field itself rather than calling a getter method, so no Java
			// method runs and no subclass check is needed; a null field comes back as a null
			// wrapper.
			get {
				// The field ID is looked up on first use and cached in client_jfieldId, where
				// IntPtr.Zero means not yet resolved; the getter and setter share this cache, so
				// whichever runs first does the lookup.
				if (client_jfieldId == IntPtr.Zero)
					client_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "client", "Lorg/altbeacon/beacon/BeaconManager;");
				// GetStaticObjectField hands back a new local reference; TransferLocalRef on the
				// next line gives it to GetObject, which takes ownership and releases it, so this
				// getter has no DeleteLocalRef of its own.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, client_jfieldId);
				return Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter has no subclass check either, because a field store involves no virtual
			// dispatch.
			set {
				if (client_jfieldId == IntPtr.Zero)
					client_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "client", "Lorg/altbeacon/beacon/BeaconManager;");
				// ToLocalJniHandle makes a local reference that this setter owns; the finally
				// block deletes it after the store, whether or not SetStaticField throws, so
				// repeated sets on one thread do not fill the JNI local reference table.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, client_jfieldId, local_value);
				} finally {
					// Deleting the local reference does not undo the store, because the Java field
					// now holds its own reference to the object.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Static because a JNI field ID belongs to the class, not to an instance, so one lookup
		/// serves every read and write of Client.
		/// </summary>
		static IntPtr client_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='monitorNotifiers']"
		[Register ("monitorNotifiers")]
		protected System.Collections.ICollection MonitorNotifiers {
			// Unlike Client this is an instance field, so the read goes through Handle and needs a
			// live Java object behind this wrapper; the Java set comes back as a non-generic
			// ICollection that takes over the local reference.
			get {
				if (monitorNotifiers_jfieldId == IntPtr.Zero)
					monitorNotifiers_jfieldId = JNIEnv.GetFieldID (class_ref, "monitorNotifiers", "Ljava/util/Set;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, monitorNotifiers_jfieldId);
				return JavaSet.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// JavaSet.ToLocalJniHandle turns the managed collection into a local reference to a
			// Java set, which the finally block releases after SetField has stored it.
			set {
				if (monitorNotifiers_jfieldId == IntPtr.Zero)
					monitorNotifiers_jfieldId = JNIEnv.GetFieldID (class_ref, "monitorNotifiers", "Ljava/util/Set;");
				IntPtr local_value = JavaSet.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, monitorNotifiers_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for the monitorNotifiers field, shared by both accessors of MonitorNotifiers.
		/// </summary>
		static IntPtr monitorNotifiers_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='rangeNotifiers']"
		[Register ("rangeNotifiers")]
		protected System.Collections.ICollection RangeNotifiers {
			// Same lazy ID lookup and ownership transfer as MonitorNotifiers, applied to the
			// rangeNotifiers field, whose JNI type is also java.util.Set.
			get {
				if (rangeNotifiers_jfieldId == IntPtr.Zero)
					rangeNotifiers_jfieldId = JNIEnv.GetFieldID (class_ref, "rangeNotifiers", "Ljava/util/Set;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, rangeNotifiers_jfieldId);
				return JavaSet.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Mirrors the MonitorNotifiers setter: make a local reference to a Java set, store it
			// in the field, then delete the local reference in finally.
			set {
				if (rangeNotifiers_jfieldId == IntPtr.Zero)
					rangeNotifiers_jfieldId = JNIEnv.GetFieldID (class_ref, "rangeNotifiers", "Ljava/util/Set;");
				IntPtr local_value = JavaSet.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, rangeNotifiers_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for the rangeNotifiers field, shared by both accessors of RangeNotifiers.
		/// </summary>
		static IntPtr rangeNotifiers_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='DEFAULT_BACKGROUND_BETWEEN_SCAN_PERIOD']"
		[Register ("DEFAULT_BACKGROUND_BETWEEN_SCAN_PERIOD")]
		public const long DefaultBackgroundBetweenScanPeriod = (long) 300000;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='DEFAULT_BACKGROUND_SCAN_PERIOD']"
		[Register ("DEFAULT_BACKGROUND_SCAN_PERIOD")]
		public const long DefaultBackgroundScanPeriod = (long) 10000;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='DEFAULT_EXIT_PERIOD']"
		[Register ("DEFAULT_EXIT_PERIOD")]
		public const long DefaultExitPeriod = (long) 10000;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='DEFAULT_FOREGROUND_BETWEEN_SCAN_PERIOD']"
		[Register ("DEFAULT_FOREGROUND_BETWEEN_SCAN_PERIOD")]
		public const long DefaultForegroundBetweenScanPeriod = (long) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/field[@name='DEFAULT_FOREGROUND_SCAN_PERIOD']"
		[Register ("DEFAULT_FOREGROUND_SCAN_PERIOD")]
		public const long DefaultForegroundScanPeriod = (long) 1100;

		/// <summary>
		/// Filled by FindClass on the first read of class_ref and reused afterwards; the ID lookups
		/// and static calls in BeaconManager all go through this cached class handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass returns the handle already stored in java_class_handle when there is one;
		/// otherwise it looks the class up by its JNI name and stores the result through the ref
		/// argument, so later reads skip the lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/altbeacon/beacon/BeaconManager", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose own implementation the nonvirtual calls below target when the
		/// object is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each virtual member compares this with GetType (). A match means a plain BeaconManager
		/// wrapper, where a virtual Java call is right. A mismatch means a managed subclass, whose
		/// Java peer overrides the method and would pass a virtual call straight back into the C#
		/// override.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BeaconManager); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base whether this wrapper takes
		/// ownership of javaReference. No Java constructor runs here.
		/// </summary>
		protected BeaconManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.BeaconServiceConnection']"
		[Register ("org/altbeacon/beacon/BeaconManager$BeaconServiceConnection", DoNotGenerateAcw=true)]
		public class BeaconServiceConnection : Java.Lang.Object, Android.Content.IServiceConnection {

			/// <summary>
			/// BeaconServiceConnection keeps its own class handle cache, separate from the outer
			/// class's java_class_handle, because it names a different Java class.
			/// </summary>
			static IntPtr java_class_handle;
			/// <summary>
			/// Resolves the nested Java class by its JNI name, in which $ separates the enclosing
			/// class from the nested one.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/altbeacon/beacon/BeaconManager$BeaconServiceConnection", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used by the nonvirtual branches of OnServiceConnected and OnServiceDisconnected when
			/// the object is a managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType () in this class's two virtual methods to choose between the
			/// virtual and the nonvirtual call.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (BeaconServiceConnection); }
			}

			/// <summary>
			/// Wraps an existing Java connection object without creating a new one.
			/// </summary>
			protected BeaconServiceConnection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Holds the delegate for Java-to-managed calls of onServiceConnected; the static field
			/// keeps the delegate reachable, so the garbage collector does not reclaim it while
			/// Java can still call through it.
			/// </summary>
			static Delegate cb_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_;
#pragma warning disable 0169
			/// <summary>
			/// Named by string in the Register attribute on OnServiceConnected; the runtime calls
			/// it when it registers native methods for a managed subclass. It builds the delegate
			/// on the first call and returns that same delegate every time after.
			/// </summary>
			static Delegate GetOnServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_Handler ()
			{
				if (cb_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_ == null)
					cb_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_);
				return cb_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_;
			}

			/// <summary>
			/// Runs when Java calls onServiceConnected on the peer of a managed subclass. It turns
			/// the raw handles into managed objects and calls the virtual method, so a C# override
			/// runs. DoNotTransfer is used because the JNI caller owns these references and they
			/// must not be freed here.
			/// </summary>
			static void n_OnServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				BeaconServiceConnection __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager.BeaconServiceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.ComponentName p0 = global::Java.Lang.Object.GetObject<global::Android.Content.ComponentName> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.IBinder p1 = global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (native_p1, JniHandleOwnership.DoNotTransfer);
				// A virtual call, so an override on the subclass handles the event; the base
				// implementation goes back to Java nonvirtually, which keeps control from looping
				// back here.
				__this.OnServiceConnected (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for the virtual call path; the nonvirtual branch below looks up its own ID
			/// through ThresholdClass on each call instead.
			/// </summary>
			static IntPtr id_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.BeaconServiceConnection']/method[@name='onServiceConnected' and count(parameter)=2 and parameter[1][@type='android.content.ComponentName'] and parameter[2][@type='android.os.IBinder']]"
			[Register ("onServiceConnected", "(Landroid/content/ComponentName;Landroid/os/IBinder;)V", "GetOnServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_Handler")]
			public virtual unsafe void OnServiceConnected (global::Android.Content.ComponentName p0, global::Android.OS.IBinder p1)
			{
				if (id_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_ == IntPtr.Zero)
					id_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_ = JNIEnv.GetMethodID (class_ref, "onServiceConnected", "(Landroid/content/ComponentName;Landroid/os/IBinder;)V");
				// Two slots, in the order of the Java parameters: the component name first, then
				// the binder.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// An exact type match takes the virtual Java call. Otherwise the object is a
				// managed subclass, and a virtual call would enter the subclass's Java peer, then
				// n_OnServiceConnected, then this method again without end. The nonvirtual call
				// runs BeaconServiceConnection's own Java code instead.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onServiceConnected", "(Landroid/content/ComponentName;Landroid/os/IBinder;)V"), __args);
			}

			/// <summary>
			/// Delegate cache for onServiceDisconnected callbacks, kept alive for the same reason
			/// as the onServiceConnected one.
			/// </summary>
			static Delegate cb_onServiceDisconnected_Landroid_content_ComponentName_;
#pragma warning disable 0169
			/// <summary>
			/// Found by name through the Register attribute on OnServiceDisconnected; it creates
			/// the delegate on the first call only.
			/// </summary>
			static Delegate GetOnServiceDisconnected_Landroid_content_ComponentName_Handler ()
			{
				if (cb_onServiceDisconnected_Landroid_content_ComponentName_ == null)
					cb_onServiceDisconnected_Landroid_content_ComponentName_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnServiceDisconnected_Landroid_content_ComponentName_);
				return cb_onServiceDisconnected_Landroid_content_ComponentName_;
			}

			/// <summary>
			/// Java-to-managed entry for onServiceDisconnected: it wraps the borrowed handles
			/// without taking ownership and dispatches to the virtual C# method.
			/// </summary>
			static void n_OnServiceDisconnected_Landroid_content_ComponentName_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				BeaconServiceConnection __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager.BeaconServiceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.ComponentName p0 = global::Java.Lang.Object.GetObject<global::Android.Content.ComponentName> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnServiceDisconnected (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for onServiceDisconnected; the signature
			/// (Landroid/content/ComponentName;)V means one ComponentName argument and a void
			/// result.
			/// </summary>
			static IntPtr id_onServiceDisconnected_Landroid_content_ComponentName_;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.BeaconServiceConnection']/method[@name='onServiceDisconnected' and count(parameter)=1 and parameter[1][@type='android.content.ComponentName']]"
			[Register ("onServiceDisconnected", "(Landroid/content/ComponentName;)V", "GetOnServiceDisconnected_Landroid_content_ComponentName_Handler")]
			public virtual unsafe void OnServiceDisconnected (global::Android.Content.ComponentName p0)
			{
				if (id_onServiceDisconnected_Landroid_content_ComponentName_ == IntPtr.Zero)
					id_onServiceDisconnected_Landroid_content_ComponentName_ = JNIEnv.GetMethodID (class_ref, "onServiceDisconnected", "(Landroid/content/ComponentName;)V");
				// One argument needs a one-slot array; it lives on the stack of this call, and
				// Java has read it by the time the method returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same choice as in OnServiceConnected: a virtual call for the exact type, and a
				// nonvirtual call for a managed subclass so the call does not re-enter the
				// override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onServiceDisconnected_Landroid_content_ComponentName_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onServiceDisconnected", "(Landroid/content/ComponentName;)V"), __args);
			}
		}

		/// <summary>
		/// Method ID for the static boolean getter; because the method is static it comes from
		/// GetStaticMethodID rather than GetMethodID.
		/// </summary>
		static IntPtr id_isAndroidLScanningDisabled;
		/// <summary>
		/// Method ID for the static setter; the _Z suffix follows the JNI descriptor Z, which is a
		/// Java boolean.
		/// </summary>
		static IntPtr id_setAndroidLScanningDisabled_Z;
		/// <summary>
		/// Backed by static Java methods, so both accessors call on class_ref instead of an
		/// instance Handle and need no subclass check.
		/// </summary>
		public static unsafe bool AndroidLScanningDisabled {
			[Register ("isAndroidLScanningDisabled", "()Z", "GetIsAndroidLScanningDisabledHandler")]
			get {
				if (id_isAndroidLScanningDisabled == IntPtr.Zero)
					id_isAndroidLScanningDisabled = JNIEnv.GetStaticMethodID (class_ref, "isAndroidLScanningDisabled", "()Z");
				// The ()Z signature means no arguments and a boolean result, which
				// CallStaticBooleanMethod returns as a C# bool.
				return JNIEnv.CallStaticBooleanMethod  (class_ref, id_isAndroidLScanningDisabled);
			}
			[Register ("setAndroidLScanningDisabled", "(Z)V", "GetSetAndroidLScanningDisabled_ZHandler")]
			set {
				if (id_setAndroidLScanningDisabled_Z == IntPtr.Zero)
					id_setAndroidLScanningDisabled_Z = JNIEnv.GetStaticMethodID (class_ref, "setAndroidLScanningDisabled", "(Z)V");
				// The bool goes into a JValue slot directly; primitives need no local reference,
				// so there is nothing to clean up.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setAndroidLScanningDisabled_Z, __args);
			}
		}

		/// <summary>
		/// Cached ID for the static getBeaconSimulator method.
		/// </summary>
		static IntPtr id_getBeaconSimulator;
		/// <summary>
		/// Cached ID for the static setBeaconSimulator method.
		/// </summary>
		static IntPtr id_setBeaconSimulator_Lorg_altbeacon_beacon_simulator_BeaconSimulator_;
		/// <summary>
		/// Static like AndroidLScanningDisabled; the value crosses JNI as an object reference and
		/// is seen here through the IBeaconSimulator interface.
		/// </summary>
		public static unsafe AltBeaconOrg.BoundBeacon.Simulator.IBeaconSimulator BeaconSimulator {
			[Register ("getBeaconSimulator", "()Lorg/altbeacon/beacon/simulator/BeaconSimulator;", "GetGetBeaconSimulatorHandler")]
			get {
				if (id_getBeaconSimulator == IntPtr.Zero)
					id_getBeaconSimulator = JNIEnv.GetStaticMethodID (class_ref, "getBeaconSimulator", "()Lorg/altbeacon/beacon/simulator/BeaconSimulator;");
				// CallStaticObjectMethod returns a local reference that GetObject takes over
				// through TransferLocalRef; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Simulator.IBeaconSimulator> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getBeaconSimulator), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setBeaconSimulator", "(Lorg/altbeacon/beacon/simulator/BeaconSimulator;)V", "GetSetBeaconSimulator_Lorg_altbeacon_beacon_simulator_BeaconSimulator_Handler")]
			set {
				if (id_setBeaconSimulator_Lorg_altbeacon_beacon_simulator_BeaconSimulator_ == IntPtr.Zero)
					id_setBeaconSimulator_Lorg_altbeacon_beacon_simulator_BeaconSimulator_ = JNIEnv.GetStaticMethodID (class_ref, "setBeaconSimulator", "(Lorg/altbeacon/beacon/simulator/BeaconSimulator;)V");
				// The value goes into the JValue by its existing handle; no local reference is
				// created here, so none has to be deleted.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setBeaconSimulator_Lorg_altbeacon_beacon_simulator_BeaconSimulator_, __args);
			}
		}

		/// <summary>
		/// Protected and virtual, so subclasses can override it; its ID fields and callback helpers
		/// are declared later in the class, next to the other callback members.
		/// </summary>
		protected virtual unsafe AltBeaconOrg.BoundBeacon.IRangeNotifier DataRequestNotifier {
			[Register ("getDataRequestNotifier", "()Lorg/altbeacon/beacon/RangeNotifier;", "GetGetDataRequestNotifierHandler")]
			get {
				if (id_getDataRequestNotifier == IntPtr.Zero)
					id_getDataRequestNotifier = JNIEnv.GetMethodID (class_ref, "getDataRequestNotifier", "()Lorg/altbeacon/beacon/RangeNotifier;");
				// The exact type takes the virtual Java call; a managed subclass gets the
				// nonvirtual call on ThresholdClass, so Java's own getDataRequestNotifier answers
				// instead of the override.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IRangeNotifier> (JNIEnv.CallObjectMethod  (Handle, id_getDataRequestNotifier), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IRangeNotifier> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDataRequestNotifier", "()Lorg/altbeacon/beacon/RangeNotifier;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDataRequestNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V", "GetSetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
			set {
				// Uses the setter ID declared further down with the DataRequestNotifier callback
				// members.
				if (id_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == IntPtr.Zero)
					id_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNIEnv.GetMethodID (class_ref, "setDataRequestNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// Same virtual or nonvirtual choice as the getter, for the same reason.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDataRequestNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V"), __args);
			}
		}

		/// <summary>
		/// Cached ID for the static string getter.
		/// </summary>
		static IntPtr id_getDistanceModelUpdateUrl;
		/// <summary>
		/// Cached ID for the static string setter.
		/// </summary>
		static IntPtr id_setDistanceModelUpdateUrl_Ljava_lang_String_;
		/// <summary>
		/// Static string property; strings do not cross JNI as wrappers, so each accessor converts
		/// between a C# string and a Java string itself.
		/// </summary>
		public static unsafe string DistanceModelUpdateUrl {
			[Register ("getDistanceModelUpdateUrl", "()Ljava/lang/String;", "GetGetDistanceModelUpdateUrlHandler")]
			get {
				if (id_getDistanceModelUpdateUrl == IntPtr.Zero)
					id_getDistanceModelUpdateUrl = JNIEnv.GetStaticMethodID (class_ref, "getDistanceModelUpdateUrl", "()Ljava/lang/String;");
				// GetString converts the returned Java string into a C# string and, given
				// TransferLocalRef, frees the local reference afterwards.
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDistanceModelUpdateUrl), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDistanceModelUpdateUrl", "(Ljava/lang/String;)V", "GetSetDistanceModelUpdateUrl_Ljava_lang_String_Handler")]
			set {
				if (id_setDistanceModelUpdateUrl_Ljava_lang_String_ == IntPtr.Zero)
					id_setDistanceModelUpdateUrl_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setDistanceModelUpdateUrl", "(Ljava/lang/String;)V");
				// NewString makes a Java string and a local reference to it; the finally block
				// deletes that reference once the call returns, even when the call throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					// The local reference itself goes into the JValue slot.
					__args [0] = new JValue (native_value);
					JNIEnv.CallStaticVoidMethod  (class_ref, id_setDistanceModelUpdateUrl_Ljava_lang_String_, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls of isAnyConsumerBound on a managed subclass's peer.
		/// </summary>
		static Delegate cb_isAnyConsumerBound;
#pragma warning disable 0169
		/// <summary>
		/// Returned to the runtime by name through the Register attribute on the IsAnyConsumerBound
		/// getter.
		/// </summary>
		static Delegate GetIsAnyConsumerBoundHandler ()
		{
			if (cb_isAnyConsumerBound == null)
				cb_isAnyConsumerBound = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAnyConsumerBound);
			return cb_isAnyConsumerBound;
		}

		/// <summary>
		/// Wraps the borrowed this-handle and returns the virtual property's value, so a C#
		/// override of IsAnyConsumerBound answers the Java caller; the bool is returned without
		/// conversion.
		/// </summary>
		static bool n_IsAnyConsumerBound (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAnyConsumerBound;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for isAnyConsumerBound.
		/// </summary>
		static IntPtr id_isAnyConsumerBound;
		/// <summary>
		/// The getter takes no arguments, so it builds no JValue array and calls with the method ID
		/// alone.
		/// </summary>
		public virtual bool IsAnyConsumerBound {
			[Register ("isAnyConsumerBound", "()Z", "GetIsAnyConsumerBoundHandler")]
			get {
				if (id_isAnyConsumerBound == IntPtr.Zero)
					id_isAnyConsumerBound = JNIEnv.GetMethodID (class_ref, "isAnyConsumerBound", "()Z");
				// Exact type gets a virtual call; a managed subclass gets a nonvirtual call, so
				// Java's own isAnyConsumerBound runs and control does not loop back through
				// n_IsAnyConsumerBound.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isAnyConsumerBound);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAnyConsumerBound", "()Z"));
			}
		}

		/// <summary>
		/// Delegate cache for Java calls of isBackgroundModeUninitialized.
		/// </summary>
		static Delegate cb_isBackgroundModeUninitialized;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first request and reuses it afterwards.
		/// </summary>
		static Delegate GetIsBackgroundModeUninitializedHandler ()
		{
			if (cb_isBackgroundModeUninitialized == null)
				cb_isBackgroundModeUninitialized = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsBackgroundModeUninitialized);
			return cb_isBackgroundModeUninitialized;
		}

		/// <summary>
		/// Routes Java's call to the virtual C# property, so an override answers.
		/// </summary>
		static bool n_IsBackgroundModeUninitialized (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsBackgroundModeUninitialized;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for isBackgroundModeUninitialized.
		/// </summary>
		static IntPtr id_isBackgroundModeUninitialized;
		/// <summary>
		/// Read-only property over a no-argument Java method with the ()Z signature, which returns
		/// a boolean.
		/// </summary>
		public virtual bool IsBackgroundModeUninitialized {
			[Register ("isBackgroundModeUninitialized", "()Z", "GetIsBackgroundModeUninitializedHandler")]
			get {
				if (id_isBackgroundModeUninitialized == IntPtr.Zero)
					id_isBackgroundModeUninitialized = JNIEnv.GetMethodID (class_ref, "isBackgroundModeUninitialized", "()Z");
				// Same exact-type test as IsAnyConsumerBound, choosing a virtual or a nonvirtual
				// call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isBackgroundModeUninitialized);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isBackgroundModeUninitialized", "()Z"));
			}
		}

		/// <summary>
		/// Delegate cache for getMonitoredRegions callbacks.
		/// </summary>
		static Delegate cb_getMonitoredRegions;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on MonitoredRegions.
		/// </summary>
		static Delegate GetGetMonitoredRegionsHandler ()
		{
			if (cb_getMonitoredRegions == null)
				cb_getMonitoredRegions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonitoredRegions);
			return cb_getMonitoredRegions;
		}

		/// <summary>
		/// The managed collection goes back to Java as a local reference made by ToLocalJniHandle;
		/// that reference becomes the return value of the Java method.
		/// </summary>
		static IntPtr n_GetMonitoredRegions (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaCollection<AltBeaconOrg.BoundBeacon.Region>.ToLocalJniHandle (__this.MonitoredRegions);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getMonitoredRegions.
		/// </summary>
		static IntPtr id_getMonitoredRegions;
		/// <summary>
		/// The Java method returns a java.util.Collection, which appears here as a generic
		/// ICollection of Region.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<AltBeaconOrg.BoundBeacon.Region> MonitoredRegions {
			[Register ("getMonitoredRegions", "()Ljava/util/Collection;", "GetGetMonitoredRegionsHandler")]
			get {
				if (id_getMonitoredRegions == IntPtr.Zero)
					id_getMonitoredRegions = JNIEnv.GetMethodID (class_ref, "getMonitoredRegions", "()Ljava/util/Collection;");
				// FromJniHandle wraps the returned local reference and takes ownership of it
				// through TransferLocalRef.
				if (GetType () == ThresholdType)
					return JavaCollection<AltBeaconOrg.BoundBeacon.Region>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getMonitoredRegions), JniHandleOwnership.TransferLocalRef);
				else
					return JavaCollection<AltBeaconOrg.BoundBeacon.Region>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMonitoredRegions", "()Ljava/util/Collection;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getMonitoringNotifier callbacks.
		/// </summary>
		static Delegate cb_getMonitoringNotifier;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first call; later calls return the cached one.
		/// </summary>
		static Delegate GetGetMonitoringNotifierHandler ()
		{
			if (cb_getMonitoringNotifier == null)
				cb_getMonitoringNotifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonitoringNotifier);
			return cb_getMonitoringNotifier;
		}

		/// <summary>
		/// Java calls on a managed subclass's peer land here; the C# property's value leaves as a
		/// new local reference.
		/// </summary>
		static IntPtr n_GetMonitoringNotifier (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MonitoringNotifier);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getMonitoringNotifier.
		/// </summary>
		static IntPtr id_getMonitoringNotifier;
		/// <summary>
		/// Marked Obsolete, so C# callers get an obsolete warning; the MonitoringNotifiers set sits
		/// beside it.
		/// </summary>
		[Obsolete ("deprecated")]
		public virtual AltBeaconOrg.BoundBeacon.IMonitorNotifier MonitoringNotifier {
			[Register ("getMonitoringNotifier", "()Lorg/altbeacon/beacon/MonitorNotifier;", "GetGetMonitoringNotifierHandler")]
			get {
				if (id_getMonitoringNotifier == IntPtr.Zero)
					id_getMonitoringNotifier = JNIEnv.GetMethodID (class_ref, "getMonitoringNotifier", "()Lorg/altbeacon/beacon/MonitorNotifier;");
				// Exact type: virtual call; managed subclass: nonvirtual call on ThresholdClass.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IMonitorNotifier> (JNIEnv.CallObjectMethod  (Handle, id_getMonitoringNotifier), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IMonitorNotifier> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMonitoringNotifier", "()Lorg/altbeacon/beacon/MonitorNotifier;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getMonitoringNotifiers callbacks.
		/// </summary>
		static Delegate cb_getMonitoringNotifiers;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the MonitoringNotifiers getter.
		/// </summary>
		static Delegate GetGetMonitoringNotifiersHandler ()
		{
			if (cb_getMonitoringNotifiers == null)
				cb_getMonitoringNotifiers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonitoringNotifiers);
			return cb_getMonitoringNotifiers;
		}

		/// <summary>
		/// Turns the managed collection into a local reference to a Java set, which is what the
		/// Java signature ()Ljava/util/Set; returns.
		/// </summary>
		static IntPtr n_GetMonitoringNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet<AltBeaconOrg.BoundBeacon.IMonitorNotifier>.ToLocalJniHandle (__this.MonitoringNotifiers);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getMonitoringNotifiers.
		/// </summary>
		static IntPtr id_getMonitoringNotifiers;
		/// <summary>
		/// Java declares a java.util.Set; the C# type is a generic ICollection of IMonitorNotifier
		/// backed by that set.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<AltBeaconOrg.BoundBeacon.IMonitorNotifier> MonitoringNotifiers {
			[Register ("getMonitoringNotifiers", "()Ljava/util/Set;", "GetGetMonitoringNotifiersHandler")]
			get {
				if (id_getMonitoringNotifiers == IntPtr.Zero)
					id_getMonitoringNotifiers = JNIEnv.GetMethodID (class_ref, "getMonitoringNotifiers", "()Ljava/util/Set;");
				// Same virtual or nonvirtual choice; both branches hand the returned local
				// reference to JavaSet with TransferLocalRef.
				if (GetType () == ThresholdType)
					return JavaSet<AltBeaconOrg.BoundBeacon.IMonitorNotifier>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getMonitoringNotifiers), JniHandleOwnership.TransferLocalRef);
				else
					return JavaSet<AltBeaconOrg.BoundBeacon.IMonitorNotifier>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMonitoringNotifiers", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls of getNonBeaconLeScanCallback.
		/// </summary>
		static Delegate cb_getNonBeaconLeScanCallback;
#pragma warning disable 0169
		/// <summary>
		/// Creates the getter delegate once and reuses it.
		/// </summary>
		static Delegate GetGetNonBeaconLeScanCallbackHandler ()
		{
			if (cb_getNonBeaconLeScanCallback == null)
				cb_getNonBeaconLeScanCallback = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNonBeaconLeScanCallback);
			return cb_getNonBeaconLeScanCallback;
		}

		/// <summary>
		/// Returns the C# property's value to Java as a local reference.
		/// </summary>
		static IntPtr n_GetNonBeaconLeScanCallback (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.NonBeaconLeScanCallback);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setter side of NonBeaconLeScanCallback; a property with a Java
		/// setter needs a separate callback pair.
		/// </summary>
		static Delegate cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the NonBeaconLeScanCallback setter.
		/// </summary>
		static Delegate GetSetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_Handler ()
		{
			if (cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ == null)
				cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_);
			return cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_;
		}

		/// <summary>
		/// Java calls of setNonBeaconLeScanCallback on a managed subclass's peer land here; the
		/// argument is borrowed, hence DoNotTransfer.
		/// </summary>
		static void n_SetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallback p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigning the virtual property dispatches to the subclass's C# setter if it
			// overrides one.
			__this.NonBeaconLeScanCallback = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the getter.
		/// </summary>
		static IntPtr id_getNonBeaconLeScanCallback;
		/// <summary>
		/// Cached ID for the setter.
		/// </summary>
		static IntPtr id_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_;
		/// <summary>
		/// Read-write virtual property whose getter and setter each have their own method ID,
		/// delegate cache and n_ callback.
		/// </summary>
		public virtual unsafe AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallback NonBeaconLeScanCallback {
			[Register ("getNonBeaconLeScanCallback", "()Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;", "GetGetNonBeaconLeScanCallbackHandler")]
			get {
				if (id_getNonBeaconLeScanCallback == IntPtr.Zero)
					id_getNonBeaconLeScanCallback = JNIEnv.GetMethodID (class_ref, "getNonBeaconLeScanCallback", "()Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;");
				// Exact type: virtual call; managed subclass: nonvirtual call so the override does
				// not call itself through Java.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallback> (JNIEnv.CallObjectMethod  (Handle, id_getNonBeaconLeScanCallback), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallback> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNonBeaconLeScanCallback", "()Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setNonBeaconLeScanCallback", "(Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;)V", "GetSetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_Handler")]
			set {
				// The setter resolves its own method ID; it does not share the getter's ID because
				// the Java methods differ.
				if (id_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ == IntPtr.Zero)
					id_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ = JNIEnv.GetMethodID (class_ref, "setNonBeaconLeScanCallback", "(Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;)V");
				// One object argument, passed by its existing handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// Same exact-type test as the getter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNonBeaconLeScanCallback", "(Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;)V"), __args);
			}
		}

		/// <summary>
		/// Delegate cache for getRangedRegions callbacks.
		/// </summary>
		static Delegate cb_getRangedRegions;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on RangedRegions.
		/// </summary>
		static Delegate GetGetRangedRegionsHandler ()
		{
			if (cb_getRangedRegions == null)
				cb_getRangedRegions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRangedRegions);
			return cb_getRangedRegions;
		}

		/// <summary>
		/// Returns the managed collection to Java as a local reference to a Java collection.
		/// </summary>
		static IntPtr n_GetRangedRegions (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaCollection<AltBeaconOrg.BoundBeacon.Region>.ToLocalJniHandle (__this.RangedRegions);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getRangedRegions.
		/// </summary>
		static IntPtr id_getRangedRegions;
		/// <summary>
		/// Same shape as MonitoredRegions, over getRangedRegions: a java.util.Collection shown as
		/// ICollection of Region.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<AltBeaconOrg.BoundBeacon.Region> RangedRegions {
			[Register ("getRangedRegions", "()Ljava/util/Collection;", "GetGetRangedRegionsHandler")]
			get {
				if (id_getRangedRegions == IntPtr.Zero)
					id_getRangedRegions = JNIEnv.GetMethodID (class_ref, "getRangedRegions", "()Ljava/util/Collection;");
				// Both branches wrap the returned local reference with TransferLocalRef; only the
				// kind of call differs.
				if (GetType () == ThresholdType)
					return JavaCollection<AltBeaconOrg.BoundBeacon.Region>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getRangedRegions), JniHandleOwnership.TransferLocalRef);
				else
					return JavaCollection<AltBeaconOrg.BoundBeacon.Region>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRangedRegions", "()Ljava/util/Collection;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getRangingNotifier callbacks.
		/// </summary>
		static Delegate cb_getRangingNotifier;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first use.
		/// </summary>
		static Delegate GetGetRangingNotifierHandler ()
		{
			if (cb_getRangingNotifier == null)
				cb_getRangingNotifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRangingNotifier);
			return cb_getRangingNotifier;
		}

		/// <summary>
		/// Returns the C# property's value to Java as a local reference.
		/// </summary>
		static IntPtr n_GetRangingNotifier (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RangingNotifier);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getRangingNotifier.
		/// </summary>
		static IntPtr id_getRangingNotifier;
		/// <summary>
		/// Marked Obsolete like MonitoringNotifier; the RangingNotifiers set sits beside it.
		/// </summary>
		[Obsolete ("deprecated")]
		public virtual AltBeaconOrg.BoundBeacon.IRangeNotifier RangingNotifier {
			[Register ("getRangingNotifier", "()Lorg/altbeacon/beacon/RangeNotifier;", "GetGetRangingNotifierHandler")]
			get {
				if (id_getRangingNotifier == IntPtr.Zero)
					id_getRangingNotifier = JNIEnv.GetMethodID (class_ref, "getRangingNotifier", "()Lorg/altbeacon/beacon/RangeNotifier;");
				// Exact type: virtual call; managed subclass: nonvirtual call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IRangeNotifier> (JNIEnv.CallObjectMethod  (Handle, id_getRangingNotifier), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IRangeNotifier> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRangingNotifier", "()Lorg/altbeacon/beacon/RangeNotifier;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getRangingNotifiers callbacks.
		/// </summary>
		static Delegate cb_getRangingNotifiers;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the RangingNotifiers getter.
		/// </summary>
		static Delegate GetGetRangingNotifiersHandler ()
		{
			if (cb_getRangingNotifiers == null)
				cb_getRangingNotifiers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRangingNotifiers);
			return cb_getRangingNotifiers;
		}

		/// <summary>
		/// Turns the managed collection into a local reference to a Java set for the Java caller.
		/// </summary>
		static IntPtr n_GetRangingNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet<AltBeaconOrg.BoundBeacon.IRangeNotifier>.ToLocalJniHandle (__this.RangingNotifiers);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getRangingNotifiers.
		/// </summary>
		static IntPtr id_getRangingNotifiers;
		/// <summary>
		/// A java.util.Set of range notifiers exposed as a generic ICollection of IRangeNotifier.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<AltBeaconOrg.BoundBeacon.IRangeNotifier> RangingNotifiers {
			[Register ("getRangingNotifiers", "()Ljava/util/Set;", "GetGetRangingNotifiersHandler")]
			get {
				if (id_getRangingNotifiers == IntPtr.Zero)
					id_getRangingNotifiers = JNIEnv.GetMethodID (class_ref, "getRangingNotifiers", "()Ljava/util/Set;");
				// Both branches give the returned local reference to JavaSet with
				// TransferLocalRef.
				if (GetType () == ThresholdType)
					return JavaSet<AltBeaconOrg.BoundBeacon.IRangeNotifier>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getRangingNotifiers), JniHandleOwnership.TransferLocalRef);
				else
					return JavaSet<AltBeaconOrg.BoundBeacon.IRangeNotifier>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRangingNotifiers", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID for the static long getter.
		/// </summary>
		static IntPtr id_getRegionExitPeriod;
		/// <summary>
		/// Cached ID for the static long setter; _J follows the JNI descriptor J, a Java long.
		/// </summary>
		static IntPtr id_setRegionExitPeriod_J;
		/// <summary>
		/// A Java long has the same 64-bit width as a C# long, so the value passes through
		/// unchanged in both directions; this property makes no range check.
		/// </summary>
		public static unsafe long RegionExitPeriod {
			[Register ("getRegionExitPeriod", "()J", "GetGetRegionExitPeriodHandler")]
			get {
				if (id_getRegionExitPeriod == IntPtr.Zero)
					id_getRegionExitPeriod = JNIEnv.GetStaticMethodID (class_ref, "getRegionExitPeriod", "()J");
				// CallStaticLongMethod returns the Java long directly; no reference is involved.
				return JNIEnv.CallStaticLongMethod  (class_ref, id_getRegionExitPeriod);
			}
			[Register ("setRegionExitPeriod", "(J)V", "GetSetRegionExitPeriod_JHandler")]
			set {
				if (id_setRegionExitPeriod_J == IntPtr.Zero)
					id_setRegionExitPeriod_J = JNIEnv.GetStaticMethodID (class_ref, "setRegionExitPeriod", "(J)V");
				// The long goes into a one-slot JValue array; primitives need no cleanup.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setRegionExitPeriod_J, __args);
			}
		}

		/// <summary>
		/// Cached ID for the static getter that returns a java.lang.Class.
		/// </summary>
		static IntPtr id_getRssiFilterImplClass;
		/// <summary>
		/// Cached ID for the static setter that takes a java.lang.Class.
		/// </summary>
		static IntPtr id_setRssiFilterImplClass_Ljava_lang_Class_;
		/// <summary>
		/// The value is a Java.Lang.Class wrapper for a Java class object, not a System.Type.
		/// </summary>
		public static unsafe Java.Lang.Class RssiFilterImplClass {
			[Register ("getRssiFilterImplClass", "()Ljava/lang/Class;", "GetGetRssiFilterImplClassHandler")]
			get {
				if (id_getRssiFilterImplClass == IntPtr.Zero)
					id_getRssiFilterImplClass = JNIEnv.GetStaticMethodID (class_ref, "getRssiFilterImplClass", "()Ljava/lang/Class;");
				// GetObject wraps the returned local reference as Java.Lang.Class and takes
				// ownership of it.
				return global::Java.Lang.Object.GetObject<Java.Lang.Class> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getRssiFilterImplClass), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setRssiFilterImplClass", "(Ljava/lang/Class;)V", "GetSetRssiFilterImplClass_Ljava_lang_Class_Handler")]
			set {
				if (id_setRssiFilterImplClass_Ljava_lang_Class_ == IntPtr.Zero)
					id_setRssiFilterImplClass_Ljava_lang_Class_ = JNIEnv.GetStaticMethodID (class_ref, "setRssiFilterImplClass", "(Ljava/lang/Class;)V");
				// The Class wrapper is passed by its existing handle, so nothing is deleted
				// afterwards.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setRssiFilterImplClass_Ljava_lang_Class_, __args);
			}
		}

		/// <summary>
		/// Cached ID of the Java constructor that takes an android.content.Context; only the
		/// exact-type path of the constructor below uses it.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		/// <summary>
		/// Creates a new Java object and binds it to this wrapper: the base call starts with no
		/// handle, and the body fills it in.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		protected unsafe BeaconManager (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the base constructor already left a handle, the Java object exists, and no second
			// one is created.
			if (Handle != IntPtr.Zero)
				return;

			// The context is the single constructor argument, passed by its handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			// For a managed subclass, the Java object is created from the subclass's own type,
			// found with GetType (), using the same constructor signature; its Java peer is then
			// the one that can call back into the overrides.
			if (GetType () != typeof (BeaconManager)) {
				// StartCreateInstance allocates the Java object and SetHandle attaches it to this
				// wrapper with ownership of the local reference. FinishCreateInstance then runs
				// the Java constructor, so the wrapper is attached before constructor code can
				// call back into managed code.
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
				// The subclass path is complete; the bound class's constructor ID is not needed.
				return;
			}

			// For the exact type, the <init> method ID of the bound class is resolved once and
			// cached.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// The same two-step creation, using the cached class handle and constructor ID in
			// place of a type and a signature string.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
		}

		/// <summary>
		/// Cached ID for getBeaconParsers, declared with its delegate cache just above the
		/// property.
		/// </summary>
		static IntPtr id_getBeaconParsers;
		/// <summary>
		/// Delegate cache for Java calls of getBeaconParsers.
		/// </summary>
		static Delegate cb_getBeaconParsers;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the BeaconParsers getter.
		/// </summary>
		static Delegate GetGetBeaconParsersHandler ()
		{
			if (cb_getBeaconParsers == null)
				cb_getBeaconParsers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBeaconParsers);
			return cb_getBeaconParsers;
		}

		/// <summary>
		/// Returns the C# list to Java as a local reference to a java.util.List.
		/// </summary>
		static IntPtr n_GetBeaconParsers (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<AltBeaconOrg.BoundBeacon.BeaconParser>.ToLocalJniHandle (__this.BeaconParsers);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBeaconParsers' and count(parameter)=0]"
		public virtual System.Collections.Generic.IList<AltBeaconOrg.BoundBeacon.BeaconParser> BeaconParsers {
			// The signature ()Ljava/util/List; means no arguments and a java.util.List result,
			// shown as IList of BeaconParser.
			[Register ("getBeaconParsers", "()Ljava/util/List;", "GetGetBeaconParsersHandler")]
			get {
				if (id_getBeaconParsers == IntPtr.Zero)
					id_getBeaconParsers = JNIEnv.GetMethodID (class_ref, "getBeaconParsers", "()Ljava/util/List;");
				// Both branches wrap the returned local reference with JavaList and
				// TransferLocalRef.
				if (GetType () == ThresholdType)
					return JavaList<AltBeaconOrg.BoundBeacon.BeaconParser>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getBeaconParsers), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<AltBeaconOrg.BoundBeacon.BeaconParser>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBeaconParsers", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID for getDataRequestNotifier, used by the DataRequestNotifier getter declared
		/// earlier.
		/// </summary>
		static IntPtr id_getDataRequestNotifier;
		/// <summary>
		/// Delegate cache for Java calls of getDataRequestNotifier.
		/// </summary>
		static Delegate cb_getDataRequestNotifier;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the DataRequestNotifier getter.
		/// </summary>
		static Delegate GetGetDataRequestNotifierHandler ()
		{
			if (cb_getDataRequestNotifier == null)
				cb_getDataRequestNotifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDataRequestNotifier);
			return cb_getDataRequestNotifier;
		}

		/// <summary>
		/// Hands the value of the virtual property to Java as a local reference.
		/// </summary>
		static IntPtr n_GetDataRequestNotifier (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DataRequestNotifier);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setDataRequestNotifier, used by the DataRequestNotifier setter declared
		/// earlier.
		/// </summary>
		static IntPtr id_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		/// <summary>
		/// Delegate cache for the setter callback.
		/// </summary>
		static Delegate cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the DataRequestNotifier setter.
		/// </summary>
		static Delegate GetSetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Java calls of setDataRequestNotifier on a managed subclass's peer arrive here with a
		/// borrowed argument handle.
		/// </summary>
		static void n_SetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.IRangeNotifier p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IRangeNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigning the virtual property lets a C# override of the setter see the call.
			__this.DataRequestNotifier = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for addMonitorNotifier.
		/// </summary>
		static IntPtr id_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		/// <summary>
		/// Delegate cache for Java calls of addMonitorNotifier.
		/// </summary>
		static Delegate cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on AddMonitorNotifier.
		/// </summary>
		static Delegate GetAddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler ()
		{
			if (cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == null)
				cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_);
			return cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		}

		/// <summary>
		/// Converts the borrowed handles to wrappers without taking ownership, then dispatches.
		/// </summary>
		static void n_AddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.IMonitorNotifier p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IMonitorNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a C# override of AddMonitorNotifier receives Java's
			// call.
			__this.AddMonitorNotifier (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='addMonitorNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.MonitorNotifier']]"
		[Register ("addMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)V", "GetAddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler")]
		public virtual unsafe void AddMonitorNotifier (AltBeaconOrg.BoundBeacon.IMonitorNotifier p0)
		{
			// The ID is resolved once and shared by every later call.
			if (id_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == IntPtr.Zero)
				id_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNIEnv.GetMethodID (class_ref, "addMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)V");
			// The notifier is passed by its existing handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call, so the override does
			// not re-enter itself through n_AddMonitorNotifier.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)V"), __args);
		}

		/// <summary>
		/// Cached ID for addRangeNotifier.
		/// </summary>
		static IntPtr id_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		/// <summary>
		/// Delegate cache for Java calls of addRangeNotifier.
		/// </summary>
		static Delegate cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on AddRangeNotifier.
		/// </summary>
		static Delegate GetAddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Java-to-managed entry for addRangeNotifier; the argument is borrowed.
		/// </summary>
		static void n_AddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.IRangeNotifier p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IRangeNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a C# override receives it.
			__this.AddRangeNotifier (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='addRangeNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.RangeNotifier']]"
		[Register ("addRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V", "GetAddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
		public virtual unsafe void AddRangeNotifier (AltBeaconOrg.BoundBeacon.IRangeNotifier p0)
		{
			// Lazy lookup of the addRangeNotifier ID on first use.
			if (id_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == IntPtr.Zero)
				id_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNIEnv.GetMethodID (class_ref, "addRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V");
			// One object argument, passed by handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Same exact-type test as AddMonitorNotifier.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V"), __args);
		}

		/// <summary>
		/// Cached ID for bind.
		/// </summary>
		static IntPtr id_bind_Lorg_altbeacon_beacon_BeaconConsumer_;
		/// <summary>
		/// Delegate cache for Java calls of bind.
		/// </summary>
		static Delegate cb_bind_Lorg_altbeacon_beacon_BeaconConsumer_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Bind.
		/// </summary>
		static Delegate GetBind_Lorg_altbeacon_beacon_BeaconConsumer_Handler ()
		{
			if (cb_bind_Lorg_altbeacon_beacon_BeaconConsumer_ == null)
				cb_bind_Lorg_altbeacon_beacon_BeaconConsumer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_Lorg_altbeacon_beacon_BeaconConsumer_);
			return cb_bind_Lorg_altbeacon_beacon_BeaconConsumer_;
		}

		/// <summary>
		/// Java-to-managed entry for bind; the consumer handle is borrowed from the JNI caller.
		/// </summary>
		static void n_Bind_Lorg_altbeacon_beacon_BeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beaconConsumer)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.IBeaconConsumer beaconConsumer = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IBeaconConsumer> (native_beaconConsumer, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual Bind, so a C# override runs.
			__this.Bind (beaconConsumer);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconConsumer']]"
		[Register ("bind", "(Lorg/altbeacon/beacon/BeaconConsumer;)V", "GetBind_Lorg_altbeacon_beacon_BeaconConsumer_Handler")]
		public virtual unsafe void Bind (AltBeaconOrg.BoundBeacon.IBeaconConsumer beaconConsumer)
		{
			// Resolves the bind method ID once.
			if (id_bind_Lorg_altbeacon_beacon_BeaconConsumer_ == IntPtr.Zero)
				id_bind_Lorg_altbeacon_beacon_BeaconConsumer_ = JNIEnv.GetMethodID (class_ref, "bind", "(Lorg/altbeacon/beacon/BeaconConsumer;)V");
			JValue* __args = stackalloc JValue [1];
			// The consumer goes to Java by its handle.
			__args [0] = new JValue (beaconConsumer);
			// Exact type: virtual call; managed subclass: nonvirtual call on ThresholdClass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_bind_Lorg_altbeacon_beacon_BeaconConsumer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "bind", "(Lorg/altbeacon/beacon/BeaconConsumer;)V"), __args);
		}

		/// <summary>
		/// Cached ID for checkAvailability.
		/// </summary>
		static IntPtr id_checkAvailability;
		/// <summary>
		/// Delegate cache for Java calls of checkAvailability.
		/// </summary>
		static Delegate cb_checkAvailability;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on CheckAvailability.
		/// </summary>
		static Delegate GetCheckAvailabilityHandler ()
		{
			if (cb_checkAvailability == null)
				cb_checkAvailability = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckAvailability);
			return cb_checkAvailability;
		}

		/// <summary>
		/// Returns the virtual method's bool to Java without conversion.
		/// </summary>
		static bool n_CheckAvailability (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CheckAvailability ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='checkAvailability' and count(parameter)=0]"
		[Register ("checkAvailability", "()Z", "GetCheckAvailabilityHandler")]
		public virtual bool CheckAvailability ()
		{
			// The ()Z signature means no arguments and a boolean result, so no argument array is
			// built.
			if (id_checkAvailability == IntPtr.Zero)
				id_checkAvailability = JNIEnv.GetMethodID (class_ref, "checkAvailability", "()Z");
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_checkAvailability);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkAvailability", "()Z"));
		}

		/// <summary>
		/// Static and with an empty handler name in its Register attribute, so there is no n_
		/// callback: Java calls of this method are not routed to C#.
		/// </summary>
		static IntPtr id_getInstanceForApplication_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getInstanceForApplication' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInstanceForApplication", "(Landroid/content/Context;)Lorg/altbeacon/beacon/BeaconManager;", "")]
		public static unsafe AltBeaconOrg.BoundBeacon.BeaconManager GetInstanceForApplication (global::Android.Content.Context context)
		{
			// Resolved with GetStaticMethodID because the Java method is static.
			if (id_getInstanceForApplication_Landroid_content_Context_ == IntPtr.Zero)
				id_getInstanceForApplication_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInstanceForApplication", "(Landroid/content/Context;)Lorg/altbeacon/beacon/BeaconManager;");
			// The context is the only argument.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (context);
			// The static call returns a local reference to a BeaconManager Java object.
			var __ret = JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstanceForApplication_Landroid_content_Context_, __args);
			// GetObject takes ownership of that reference and returns a BeaconManager wrapper for
			// it, or null when Java returned null.
			return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached ID for isBound.
		/// </summary>
		static IntPtr id_isBound_Lorg_altbeacon_beacon_BeaconConsumer_;
		/// <summary>
		/// Delegate cache for Java calls of isBound.
		/// </summary>
		static Delegate cb_isBound_Lorg_altbeacon_beacon_BeaconConsumer_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on IsBound.
		/// </summary>
		static Delegate GetIsBound_Lorg_altbeacon_beacon_BeaconConsumer_Handler ()
		{
			if (cb_isBound_Lorg_altbeacon_beacon_BeaconConsumer_ == null)
				cb_isBound_Lorg_altbeacon_beacon_BeaconConsumer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsBound_Lorg_altbeacon_beacon_BeaconConsumer_);
			return cb_isBound_Lorg_altbeacon_beacon_BeaconConsumer_;
		}

		/// <summary>
		/// Java-to-managed entry for isBound; both handles are borrowed.
		/// </summary>
		static bool n_IsBound_Lorg_altbeacon_beacon_BeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.IBeaconConsumer p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IBeaconConsumer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The virtual call lets a C# override decide the result Java gets.
			return __this.IsBound (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isBound' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconConsumer']]"
		[Register ("isBound", "(Lorg/altbeacon/beacon/BeaconConsumer;)Z", "GetIsBound_Lorg_altbeacon_beacon_BeaconConsumer_Handler")]
		public virtual unsafe bool IsBound (AltBeaconOrg.BoundBeacon.IBeaconConsumer p0)
		{
			// The signature (Lorg/altbeacon/beacon/BeaconConsumer;)Z means one consumer argument
			// and a boolean result.
			if (id_isBound_Lorg_altbeacon_beacon_BeaconConsumer_ == IntPtr.Zero)
				id_isBound_Lorg_altbeacon_beacon_BeaconConsumer_ = JNIEnv.GetMethodID (class_ref, "isBound", "(Lorg/altbeacon/beacon/BeaconConsumer;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_isBound_Lorg_altbeacon_beacon_BeaconConsumer_, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isBound", "(Lorg/altbeacon/beacon/BeaconConsumer;)Z"), __args);
		}

		/// <summary>
		/// Cached ID for the two-string logDebug overload; each overload has its own ID because the
		/// signatures differ.
		/// </summary>
		static IntPtr id_logDebug_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='logDebug' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("logDebug", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		[Obsolete ("deprecated")]
		public static unsafe void LogDebug (string p0, string p1)
		{
			// Static method, so the lookup and call both go through class_ref.
			if (id_logDebug_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_logDebug_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "logDebug", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each string argument gets its own Java string and local reference; both are deleted
			// in the finally block after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The two local references fill the two slots in parameter order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_logDebug_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				// Cleanup runs even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached ID for the three-argument logDebug overload that adds a Throwable.
		/// </summary>
		static IntPtr id_logDebug_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='logDebug' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Throwable']]"
		[Register ("logDebug", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
		[Obsolete ("deprecated")]
		public static unsafe void LogDebug (string p0, string p1, Java.Lang.Throwable p2)
		{
			// Resolved once with the full three-parameter signature.
			if (id_logDebug_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_logDebug_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_ = JNIEnv.GetStaticMethodID (class_ref, "logDebug", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V");
			// Same string handling as the two-argument overload.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// The Throwable goes by its existing handle, so only the two strings made here
				// need deleting.
				__args [2] = new JValue (p2);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_logDebug_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_, __args);
			} finally {
				// Both string references are released whether or not the call succeeds.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached ID for removeAllMonitorNotifiers.
		/// </summary>
		static IntPtr id_removeAllMonitorNotifiers;
		/// <summary>
		/// Delegate cache for Java calls of removeAllMonitorNotifiers.
		/// </summary>
		static Delegate cb_removeAllMonitorNotifiers;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on RemoveAllMonitorNotifiers.
		/// </summary>
		static Delegate GetRemoveAllMonitorNotifiersHandler ()
		{
			if (cb_removeAllMonitorNotifiers == null)
				cb_removeAllMonitorNotifiers = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllMonitorNotifiers);
			return cb_removeAllMonitorNotifiers;
		}

		/// <summary>
		/// Java-to-managed entry with no arguments beyond the borrowed this-handle.
		/// </summary>
		static void n_RemoveAllMonitorNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAllMonitorNotifiers ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeAllMonitorNotifiers' and count(parameter)=0]"
		[Register ("removeAllMonitorNotifiers", "()V", "GetRemoveAllMonitorNotifiersHandler")]
		public virtual void RemoveAllMonitorNotifiers ()
		{
			// The ()V signature means no arguments and no result, so no argument array is built.
			if (id_removeAllMonitorNotifiers == IntPtr.Zero)
				id_removeAllMonitorNotifiers = JNIEnv.GetMethodID (class_ref, "removeAllMonitorNotifiers", "()V");
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeAllMonitorNotifiers);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeAllMonitorNotifiers", "()V"));
		}

		/// <summary>
		/// Cached ID for removeAllRangeNotifiers.
		/// </summary>
		static IntPtr id_removeAllRangeNotifiers;
		/// <summary>
		/// Delegate cache for Java calls of removeAllRangeNotifiers.
		/// </summary>
		static Delegate cb_removeAllRangeNotifiers;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on RemoveAllRangeNotifiers.
		/// </summary>
		static Delegate GetRemoveAllRangeNotifiersHandler ()
		{
			if (cb_removeAllRangeNotifiers == null)
				cb_removeAllRangeNotifiers = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllRangeNotifiers);
			return cb_removeAllRangeNotifiers;
		}

		/// <summary>
		/// Dispatches Java's call to the virtual C# method.
		/// </summary>
		static void n_RemoveAllRangeNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAllRangeNotifiers ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeAllRangeNotifiers' and count(parameter)=0]"
		[Register ("removeAllRangeNotifiers", "()V", "GetRemoveAllRangeNotifiersHandler")]
		public virtual void RemoveAllRangeNotifiers ()
		{
			// Same no-argument ()V call shape as RemoveAllMonitorNotifiers.
			if (id_removeAllRangeNotifiers == IntPtr.Zero)
				id_removeAllRangeNotifiers = JNIEnv.GetMethodID (class_ref, "removeAllRangeNotifiers", "()V");
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeAllRangeNotifiers);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeAllRangeNotifiers", "()V"));
		}

		/// <summary>
		/// Cached ID for removeMonitoreNotifier.
		/// </summary>
		static IntPtr id_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		/// <summary>
		/// Delegate cache; its Func type returns bool, because the Java method returns one.
		/// </summary>
		static Delegate cb_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on RemoveMonitoreNotifier.
		/// </summary>
		static Delegate GetRemoveMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler ()
		{
			if (cb_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == null)
				cb_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_);
			return cb_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		}

		/// <summary>
		/// Java-to-managed entry; the bool result of the virtual call goes straight back to Java.
		/// </summary>
		static bool n_RemoveMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.IMonitorNotifier p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IMonitorNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveMonitoreNotifier (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeMonitoreNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.MonitorNotifier']]"
		[Register ("removeMonitoreNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)Z", "GetRemoveMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler")]
		public virtual unsafe bool RemoveMonitoreNotifier (AltBeaconOrg.BoundBeacon.IMonitorNotifier p0)
		{
			// The signature (Lorg/altbeacon/beacon/MonitorNotifier;)Z means one notifier argument
			// and a boolean result.
			if (id_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == IntPtr.Zero)
				id_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNIEnv.GetMethodID (class_ref, "removeMonitoreNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)Z");
			// The notifier is passed by handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual boolean call; managed subclass: nonvirtual boolean call.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeMonitoreNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)Z"), __args);
		}

		/// <summary>
		/// Cached ID for removeRangeNotifier.
		/// </summary>
		static IntPtr id_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		/// <summary>
		/// Delegate cache with a bool-returning Func, matching the Java boolean result.
		/// </summary>
		static Delegate cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on RemoveRangeNotifier.
		/// </summary>
		static Delegate GetRemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Java-to-managed entry; returns the virtual method's bool to Java.
		/// </summary>
		static bool n_RemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.IRangeNotifier p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IRangeNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveRangeNotifier (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeRangeNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.RangeNotifier']]"
		[Register ("removeRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)Z", "GetRemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
		public virtual unsafe bool RemoveRangeNotifier (AltBeaconOrg.BoundBeacon.IRangeNotifier p0)
		{
			// Lazy lookup of the removeRangeNotifier ID.
			if (id_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == IntPtr.Zero)
				id_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNIEnv.GetMethodID (class_ref, "removeRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)Z");
			// One object argument, passed by handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Same exact-type test as RemoveMonitoreNotifier.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)Z"), __args);
		}

		/// <summary>
		/// Cached ID for requestStateForRegion.
		/// </summary>
		static IntPtr id_requestStateForRegion_Lorg_altbeacon_beacon_Region_;
		/// <summary>
		/// Delegate cache for Java calls of requestStateForRegion.
		/// </summary>
		static Delegate cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on RequestStateForRegion.
		/// </summary>
		static Delegate GetRequestStateForRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RequestStateForRegion_Lorg_altbeacon_beacon_Region_);
			return cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Wraps the borrowed region handle as a Region without taking ownership.
		/// </summary>
		static void n_RequestStateForRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.Region p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual method, so an override can act on the request.
			__this.RequestStateForRegion (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='requestStateForRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("requestStateForRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetRequestStateForRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void RequestStateForRegion (AltBeaconOrg.BoundBeacon.Region p0)
		{
			// Resolves the requestStateForRegion ID once.
			if (id_requestStateForRegion_Lorg_altbeacon_beacon_Region_ == IntPtr.Zero)
				id_requestStateForRegion_Lorg_altbeacon_beacon_Region_ = JNIEnv.GetMethodID (class_ref, "requestStateForRegion", "(Lorg/altbeacon/beacon/Region;)V");
			JValue* __args = stackalloc JValue [1];
			// The Region wrapper is passed by its handle.
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_requestStateForRegion_Lorg_altbeacon_beacon_Region_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "requestStateForRegion", "(Lorg/altbeacon/beacon/Region;)V"), __args);
		}

		/// <summary>
		/// Cached ID for setBackgroundBetweenScanPeriod; _J marks the Java long parameter.
		/// </summary>
		static IntPtr id_setBackgroundBetweenScanPeriod_J;
		/// <summary>
		/// Delegate cache; its Action takes a C# long, because a Java long reaches native code as a
		/// plain value.
		/// </summary>
		static Delegate cb_setBackgroundBetweenScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetBackgroundBetweenScanPeriod.
		/// </summary>
		static Delegate GetSetBackgroundBetweenScanPeriod_JHandler ()
		{
			if (cb_setBackgroundBetweenScanPeriod_J == null)
				cb_setBackgroundBetweenScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetBackgroundBetweenScanPeriod_J);
			return cb_setBackgroundBetweenScanPeriod_J;
		}

		/// <summary>
		/// The long arrives by value, so only the this-handle needs wrapping.
		/// </summary>
		static void n_SetBackgroundBetweenScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBackgroundBetweenScanPeriod (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBackgroundBetweenScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setBackgroundBetweenScanPeriod", "(J)V", "GetSetBackgroundBetweenScanPeriod_JHandler")]
		public virtual unsafe void SetBackgroundBetweenScanPeriod (long p0)
		{
			// Resolves the ID for the (J)V signature: one long argument, no result.
			if (id_setBackgroundBetweenScanPeriod_J == IntPtr.Zero)
				id_setBackgroundBetweenScanPeriod_J = JNIEnv.GetMethodID (class_ref, "setBackgroundBetweenScanPeriod", "(J)V");
			// The long goes into a one-slot JValue array unchanged.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBackgroundBetweenScanPeriod_J, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBackgroundBetweenScanPeriod", "(J)V"), __args);
		}

		/// <summary>
		/// Cached ID for setBackgroundMode; _Z marks the boolean parameter.
		/// </summary>
		static IntPtr id_setBackgroundMode_Z;
		/// <summary>
		/// Delegate cache whose Action takes a C# bool.
		/// </summary>
		static Delegate cb_setBackgroundMode_Z;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetBackgroundMode.
		/// </summary>
		static Delegate GetSetBackgroundMode_ZHandler ()
		{
			if (cb_setBackgroundMode_Z == null)
				cb_setBackgroundMode_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBackgroundMode_Z);
			return cb_setBackgroundMode_Z;
		}

		/// <summary>
		/// Forwards Java's boolean to the virtual C# method.
		/// </summary>
		static void n_SetBackgroundMode_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBackgroundMode (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBackgroundMode' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setBackgroundMode", "(Z)V", "GetSetBackgroundMode_ZHandler")]
		public virtual unsafe void SetBackgroundMode (bool p0)
		{
			// The (Z)V signature means one boolean argument and no result.
			if (id_setBackgroundMode_Z == IntPtr.Zero)
				id_setBackgroundMode_Z = JNIEnv.GetMethodID (class_ref, "setBackgroundMode", "(Z)V");
			// The bool is packed into a JValue; no cleanup is needed.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBackgroundMode_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBackgroundMode", "(Z)V"), __args);
		}

		/// <summary>
		/// Cached ID for setBackgroundScanPeriod.
		/// </summary>
		static IntPtr id_setBackgroundScanPeriod_J;
		/// <summary>
		/// Delegate cache taking a long, like the between-scan setter.
		/// </summary>
		static Delegate cb_setBackgroundScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetBackgroundScanPeriod.
		/// </summary>
		static Delegate GetSetBackgroundScanPeriod_JHandler ()
		{
			if (cb_setBackgroundScanPeriod_J == null)
				cb_setBackgroundScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetBackgroundScanPeriod_J);
			return cb_setBackgroundScanPeriod_J;
		}

		/// <summary>
		/// Passes the long straight through to the virtual method.
		/// </summary>
		static void n_SetBackgroundScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBackgroundScanPeriod (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBackgroundScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setBackgroundScanPeriod", "(J)V", "GetSetBackgroundScanPeriod_JHandler")]
		public virtual unsafe void SetBackgroundScanPeriod (long p0)
		{
			// Same (J)V shape as SetBackgroundBetweenScanPeriod.
			if (id_setBackgroundScanPeriod_J == IntPtr.Zero)
				id_setBackgroundScanPeriod_J = JNIEnv.GetMethodID (class_ref, "setBackgroundScanPeriod", "(J)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBackgroundScanPeriod_J, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBackgroundScanPeriod", "(J)V"), __args);
		}

		/// <summary>
		/// Cached ID for the static setDebug method; static, so it has no callback pair.
		/// </summary>
		static IntPtr id_setDebug_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDebug", "(Z)V", "")]
		[Obsolete ("deprecated")]
		public static unsafe void SetDebug (bool p0)
		{
			// Looked up with GetStaticMethodID and called on class_ref, with no instance.
			if (id_setDebug_Z == IntPtr.Zero)
				id_setDebug_Z = JNIEnv.GetStaticMethodID (class_ref, "setDebug", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// One boolean slot; nothing to release afterwards.
			__args [0] = new JValue (p0);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setDebug_Z, __args);
		}

		/// <summary>
		/// Cached ID for setForegroundBetweenScanPeriod.
		/// </summary>
		static IntPtr id_setForegroundBetweenScanPeriod_J;
		/// <summary>
		/// Delegate cache taking a long.
		/// </summary>
		static Delegate cb_setForegroundBetweenScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetForegroundBetweenScanPeriod.
		/// </summary>
		static Delegate GetSetForegroundBetweenScanPeriod_JHandler ()
		{
			if (cb_setForegroundBetweenScanPeriod_J == null)
				cb_setForegroundBetweenScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetForegroundBetweenScanPeriod_J);
			return cb_setForegroundBetweenScanPeriod_J;
		}

		/// <summary>
		/// Forwards the long to the virtual method.
		/// </summary>
		static void n_SetForegroundBetweenScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetForegroundBetweenScanPeriod (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setForegroundBetweenScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setForegroundBetweenScanPeriod", "(J)V", "GetSetForegroundBetweenScanPeriod_JHandler")]
		public virtual unsafe void SetForegroundBetweenScanPeriod (long p0)
		{
			// (J)V: one long argument, no result.
			if (id_setForegroundBetweenScanPeriod_J == IntPtr.Zero)
				id_setForegroundBetweenScanPeriod_J = JNIEnv.GetMethodID (class_ref, "setForegroundBetweenScanPeriod", "(J)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setForegroundBetweenScanPeriod_J, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setForegroundBetweenScanPeriod", "(J)V"), __args);
		}

		/// <summary>
		/// Cached ID for setForegroundScanPeriod.
		/// </summary>
		static IntPtr id_setForegroundScanPeriod_J;
		/// <summary>
		/// Delegate cache taking a long.
		/// </summary>
		static Delegate cb_setForegroundScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetForegroundScanPeriod.
		/// </summary>
		static Delegate GetSetForegroundScanPeriod_JHandler ()
		{
			if (cb_setForegroundScanPeriod_J == null)
				cb_setForegroundScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetForegroundScanPeriod_J);
			return cb_setForegroundScanPeriod_J;
		}

		/// <summary>
		/// Forwards the long to the virtual method.
		/// </summary>
		static void n_SetForegroundScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetForegroundScanPeriod (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setForegroundScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setForegroundScanPeriod", "(J)V", "GetSetForegroundScanPeriod_JHandler")]
		public virtual unsafe void SetForegroundScanPeriod (long p0)
		{
			// Same (J)V signature as the other period setters.
			if (id_setForegroundScanPeriod_J == IntPtr.Zero)
				id_setForegroundScanPeriod_J = JNIEnv.GetMethodID (class_ref, "setForegroundScanPeriod", "(J)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setForegroundScanPeriod_J, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setForegroundScanPeriod", "(J)V"), __args);
		}

		/// <summary>
		/// Cached ID for setMaxTrackingAge; _I marks a Java int, which is 32 bits like C# int.
		/// </summary>
		static IntPtr id_setMaxTrackingAge_I;
		/// <summary>
		/// Delegate cache whose Action takes a C# int.
		/// </summary>
		static Delegate cb_setMaxTrackingAge_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetMaxTrackingAge.
		/// </summary>
		static Delegate GetSetMaxTrackingAge_IHandler ()
		{
			if (cb_setMaxTrackingAge_I == null)
				cb_setMaxTrackingAge_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxTrackingAge_I);
			return cb_setMaxTrackingAge_I;
		}

		/// <summary>
		/// Forwards the int to the virtual method.
		/// </summary>
		static void n_SetMaxTrackingAge_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxTrackingAge (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setMaxTrackingAge' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaxTrackingAge", "(I)V", "GetSetMaxTrackingAge_IHandler")]
		public virtual unsafe void SetMaxTrackingAge (int p0)
		{
			// (I)V: one int argument, no result.
			if (id_setMaxTrackingAge_I == IntPtr.Zero)
				id_setMaxTrackingAge_I = JNIEnv.GetMethodID (class_ref, "setMaxTrackingAge", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setMaxTrackingAge_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaxTrackingAge", "(I)V"), __args);
		}

		/// <summary>
		/// Cached ID for setMonitorNotifier.
		/// </summary>
		static IntPtr id_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		/// <summary>
		/// Delegate cache for Java calls of setMonitorNotifier.
		/// </summary>
		static Delegate cb_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetMonitorNotifier.
		/// </summary>
		static Delegate GetSetMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler ()
		{
			if (cb_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == null)
				cb_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_);
			return cb_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		}

		/// <summary>
		/// Wraps the borrowed notifier handle and dispatches to the virtual method.
		/// </summary>
		static void n_SetMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.IMonitorNotifier p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IMonitorNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetMonitorNotifier (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setMonitorNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.MonitorNotifier']]"
		[Register ("setMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)V", "GetSetMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler")]
		[Obsolete ("deprecated")]
		public virtual unsafe void SetMonitorNotifier (AltBeaconOrg.BoundBeacon.IMonitorNotifier p0)
		{
			// Marked Obsolete above, but the call path matches the other notifier methods.
			if (id_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == IntPtr.Zero)
				id_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNIEnv.GetMethodID (class_ref, "setMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)V");
			JValue* __args = stackalloc JValue [1];
			// The notifier is passed by handle.
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)V"), __args);
		}


		/// <summary>
		/// Cached ID for setRangeNotifier.
		/// </summary>
		static IntPtr id_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		/// <summary>
		/// Delegate cache for Java calls of setRangeNotifier.
		/// </summary>
		static Delegate cb_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetRangeNotifier.
		/// </summary>
		static Delegate GetSetRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Wraps the borrowed notifier handle and dispatches to the virtual method.
		/// </summary>
		static void n_SetRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.IRangeNotifier p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IRangeNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRangeNotifier (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setRangeNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.RangeNotifier']]"
		[Register ("setRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V", "GetSetRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
		[Obsolete ("deprecated")]
		public virtual unsafe void SetRangeNotifier (AltBeaconOrg.BoundBeacon.IRangeNotifier p0)
		{
			// Marked Obsolete, like SetMonitorNotifier, and bound the same way.
			if (id_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == IntPtr.Zero)
				id_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNIEnv.GetMethodID (class_ref, "setRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V"), __args);
		}

		/// <summary>
		/// Cached ID for setRegionStatePeristenceEnabled; the method name is used exactly as the
		/// Java class spells it.
		/// </summary>
		static IntPtr id_setRegionStatePeristenceEnabled_Z;
		/// <summary>
		/// Delegate cache whose Action takes a bool.
		/// </summary>
		static Delegate cb_setRegionStatePeristenceEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetRegionStatePeristenceEnabled.
		/// </summary>
		static Delegate GetSetRegionStatePeristenceEnabled_ZHandler ()
		{
			if (cb_setRegionStatePeristenceEnabled_Z == null)
				cb_setRegionStatePeristenceEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetRegionStatePeristenceEnabled_Z);
			return cb_setRegionStatePeristenceEnabled_Z;
		}

		/// <summary>
		/// Forwards the boolean to the virtual method.
		/// </summary>
		static void n_SetRegionStatePeristenceEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRegionStatePeristenceEnabled (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setRegionStatePeristenceEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setRegionStatePeristenceEnabled", "(Z)V", "GetSetRegionStatePeristenceEnabled_ZHandler")]
		public virtual unsafe void SetRegionStatePeristenceEnabled (bool p0)
		{
			// The name string must match the Java method exactly, or GetMethodID finds nothing.
			if (id_setRegionStatePeristenceEnabled_Z == IntPtr.Zero)
				id_setRegionStatePeristenceEnabled_Z = JNIEnv.GetMethodID (class_ref, "setRegionStatePeristenceEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setRegionStatePeristenceEnabled_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRegionStatePeristenceEnabled", "(Z)V"), __args);
		}

		/// <summary>
		/// Cached ID for the static setUseTrackingCache; there is no handler, because a static
		/// method cannot be overridden.
		/// </summary>
		static IntPtr id_setUseTrackingCache_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setUseTrackingCache' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setUseTrackingCache", "(Z)V", "")]
		public static unsafe void SetUseTrackingCache (bool p0)
		{
			// Resolved with GetStaticMethodID and called on class_ref.
			if (id_setUseTrackingCache_Z == IntPtr.Zero)
				id_setUseTrackingCache_Z = JNIEnv.GetStaticMethodID (class_ref, "setUseTrackingCache", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// One boolean slot; primitives need no cleanup.
			__args [0] = new JValue (p0);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUseTrackingCache_Z, __args);
		}

		/// <summary>
		/// Cached ID for the static setsManifestCheckingDisabled; the name is kept exactly as Java
		/// declares it.
		/// </summary>
		static IntPtr id_setsManifestCheckingDisabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setsManifestCheckingDisabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setsManifestCheckingDisabled", "(Z)V", "")]
		public static unsafe void SetsManifestCheckingDisabled (bool p0)
		{
			// Resolved once, then reused for every call.
			if (id_setsManifestCheckingDisabled_Z == IntPtr.Zero)
				id_setsManifestCheckingDisabled_Z = JNIEnv.GetStaticMethodID (class_ref, "setsManifestCheckingDisabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// One boolean slot, called on the class rather than an instance.
			__args [0] = new JValue (p0);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setsManifestCheckingDisabled_Z, __args);
		}

		/// <summary>
		/// Cached ID for startMonitoringBeaconsInRegion.
		/// </summary>
		static IntPtr id_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		/// <summary>
		/// Delegate cache for Java calls of startMonitoringBeaconsInRegion.
		/// </summary>
		static Delegate cb_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on StartMonitoringBeaconsInRegion.
		/// </summary>
		static Delegate GetStartMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_);
			return cb_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Wraps the borrowed region handle and dispatches to the virtual method.
		/// </summary>
		static void n_StartMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.Region p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartMonitoringBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='startMonitoringBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("startMonitoringBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetStartMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StartMonitoringBeaconsInRegion (AltBeaconOrg.BoundBeacon.Region p0)
		{
			// (Lorg/altbeacon/beacon/Region;)V: one Region argument, no result.
			if (id_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == IntPtr.Zero)
				id_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNIEnv.GetMethodID (class_ref, "startMonitoringBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startMonitoringBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V"), __args);
		}

		/// <summary>
		/// Cached ID for startRangingBeaconsInRegion.
		/// </summary>
		static IntPtr id_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		/// <summary>
		/// Delegate cache for Java calls of startRangingBeaconsInRegion.
		/// </summary>
		static Delegate cb_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on StartRangingBeaconsInRegion.
		/// </summary>
		static Delegate GetStartRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_);
			return cb_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Wraps the borrowed region handle and dispatches to the virtual method.
		/// </summary>
		static void n_StartRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.Region p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartRangingBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='startRangingBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("startRangingBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetStartRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StartRangingBeaconsInRegion (AltBeaconOrg.BoundBeacon.Region p0)
		{
			// Same Region-argument signature as the monitoring start method.
			if (id_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == IntPtr.Zero)
				id_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNIEnv.GetMethodID (class_ref, "startRangingBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startRangingBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V"), __args);
		}

		/// <summary>
		/// Cached ID for stopMonitoringBeaconsInRegion.
		/// </summary>
		static IntPtr id_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		/// <summary>
		/// Delegate cache for Java calls of stopMonitoringBeaconsInRegion.
		/// </summary>
		static Delegate cb_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on StopMonitoringBeaconsInRegion.
		/// </summary>
		static Delegate GetStopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_);
			return cb_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Wraps the borrowed region handle and dispatches to the virtual method.
		/// </summary>
		static void n_StopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.Region p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StopMonitoringBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='stopMonitoringBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("stopMonitoringBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetStopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StopMonitoringBeaconsInRegion (AltBeaconOrg.BoundBeacon.Region p0)
		{
			// Lazy lookup of the stop-monitoring method ID.
			if (id_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == IntPtr.Zero)
				id_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNIEnv.GetMethodID (class_ref, "stopMonitoringBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopMonitoringBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V"), __args);
		}

		/// <summary>
		/// Cached ID for stopRangingBeaconsInRegion.
		/// </summary>
		static IntPtr id_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		/// <summary>
		/// Delegate cache for Java calls of stopRangingBeaconsInRegion.
		/// </summary>
		static Delegate cb_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on StopRangingBeaconsInRegion.
		/// </summary>
		static Delegate GetStopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_);
			return cb_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Wraps the borrowed region handle and dispatches to the virtual method.
		/// </summary>
		static void n_StopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.Region p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StopRangingBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='stopRangingBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("stopRangingBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetStopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StopRangingBeaconsInRegion (AltBeaconOrg.BoundBeacon.Region p0)
		{
			// Lazy lookup of the stop-ranging method ID.
			if (id_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == IntPtr.Zero)
				id_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNIEnv.GetMethodID (class_ref, "stopRangingBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopRangingBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V"), __args);
		}

		/// <summary>
		/// Cached ID for unbind.
		/// </summary>
		static IntPtr id_unbind_Lorg_altbeacon_beacon_BeaconConsumer_;
		/// <summary>
		/// Delegate cache for Java calls of unbind.
		/// </summary>
		static Delegate cb_unbind_Lorg_altbeacon_beacon_BeaconConsumer_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Unbind.
		/// </summary>
		static Delegate GetUnbind_Lorg_altbeacon_beacon_BeaconConsumer_Handler ()
		{
			if (cb_unbind_Lorg_altbeacon_beacon_BeaconConsumer_ == null)
				cb_unbind_Lorg_altbeacon_beacon_BeaconConsumer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Unbind_Lorg_altbeacon_beacon_BeaconConsumer_);
			return cb_unbind_Lorg_altbeacon_beacon_BeaconConsumer_;
		}

		/// <summary>
		/// Wraps the borrowed consumer handle and dispatches to the virtual method.
		/// </summary>
		static void n_Unbind_Lorg_altbeacon_beacon_BeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			AltBeaconOrg.BoundBeacon.IBeaconConsumer p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.IBeaconConsumer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Unbind (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='unbind' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconConsumer']]"
		[Register ("unbind", "(Lorg/altbeacon/beacon/BeaconConsumer;)V", "GetUnbind_Lorg_altbeacon_beacon_BeaconConsumer_Handler")]
		public virtual unsafe void Unbind (AltBeaconOrg.BoundBeacon.IBeaconConsumer p0)
		{
			// (Lorg/altbeacon/beacon/BeaconConsumer;)V: one consumer argument, no result.
			if (id_unbind_Lorg_altbeacon_beacon_BeaconConsumer_ == IntPtr.Zero)
				id_unbind_Lorg_altbeacon_beacon_BeaconConsumer_ = JNIEnv.GetMethodID (class_ref, "unbind", "(Lorg/altbeacon/beacon/BeaconConsumer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_unbind_Lorg_altbeacon_beacon_BeaconConsumer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unbind", "(Lorg/altbeacon/beacon/BeaconConsumer;)V"), __args);
		}

		/// <summary>
		/// Cached ID for updateScanPeriods.
		/// </summary>
		static IntPtr id_updateScanPeriods;
		/// <summary>
		/// Delegate cache for Java calls of updateScanPeriods.
		/// </summary>
		static Delegate cb_updateScanPeriods;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on UpdateScanPeriods.
		/// </summary>
		static Delegate GetUpdateScanPeriodsHandler ()
		{
			if (cb_updateScanPeriods == null)
				cb_updateScanPeriods = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateScanPeriods);
			return cb_updateScanPeriods;
		}

		/// <summary>
		/// Dispatches Java's no-argument call to the virtual method.
		/// </summary>
		static void n_UpdateScanPeriods (IntPtr jnienv, IntPtr native__this)
		{
			BeaconManager __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateScanPeriods ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='updateScanPeriods' and count(parameter)=0]"
		[Register ("updateScanPeriods", "()V", "GetUpdateScanPeriodsHandler")]
		public virtual void UpdateScanPeriods ()
		{
			// ()V: no arguments, so the call passes only the method ID.
			if (id_updateScanPeriods == IntPtr.Zero)
				id_updateScanPeriods = JNIEnv.GetMethodID (class_ref, "updateScanPeriods", "()V");
			// Exact type: virtual call; managed subclass: nonvirtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_updateScanPeriods);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateScanPeriods", "()V"));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ConsumerInfo']"
		[Register ("org/altbeacon/beacon/BeaconManager$ConsumerInfo", DoNotGenerateAcw=true)]
		public class ConsumerInfo : Java.Lang.Object {

			/// <summary>
			/// Cached ID for ConsumerInfo's beaconServiceConnection field, shared by the property's
			/// getter and setter.
			/// </summary>
			static IntPtr beaconServiceConnection_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ConsumerInfo']/field[@name='beaconServiceConnection']"
			[Register ("beaconServiceConnection")]
			public AltBeaconOrg.BoundBeacon.BeaconManager.BeaconServiceConnection BeaconServiceConnection {
				// Reads the instance field directly; the stored Java object comes back as a
				// BeaconServiceConnection wrapper.
				get {
					if (beaconServiceConnection_jfieldId == IntPtr.Zero)
						beaconServiceConnection_jfieldId = JNIEnv.GetFieldID (class_ref, "beaconServiceConnection", "Lorg/altbeacon/beacon/BeaconManager$BeaconServiceConnection;");
					// GetObjectField returns a local reference that the next line hands to
					// GetObject with TransferLocalRef.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, beaconServiceConnection_jfieldId);
					return Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconManager.BeaconServiceConnection> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (beaconServiceConnection_jfieldId == IntPtr.Zero)
						beaconServiceConnection_jfieldId = JNIEnv.GetFieldID (class_ref, "beaconServiceConnection", "Lorg/altbeacon/beacon/BeaconManager$BeaconServiceConnection;");
					// Makes an owned local reference for the store and deletes it in finally, as
					// the outer class's field setters do.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, beaconServiceConnection_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// Cached ID for the isConnected boolean field.
			/// </summary>
			static IntPtr isConnected_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ConsumerInfo']/field[@name='isConnected']"
			[Register ("isConnected")]
			public bool IsConnected {
				// A primitive field read needs no reference handling; the JNI boolean comes back
				// as a C# bool.
				get {
					if (isConnected_jfieldId == IntPtr.Zero)
						isConnected_jfieldId = JNIEnv.GetFieldID (class_ref, "isConnected", "Z");
					bool __ret = JNIEnv.GetBooleanField (Handle, isConnected_jfieldId);
					return __ret;
				}
				// The setter shares isConnected_jfieldId with the getter.
				set {
					if (isConnected_jfieldId == IntPtr.Zero)
						isConnected_jfieldId = JNIEnv.GetFieldID (class_ref, "isConnected", "Z");
					// The bool is written directly, so no local reference is made and none is
					// deleted.
					JNIEnv.SetField (Handle, isConnected_jfieldId, value);
				}
			}

			/// <summary>
			/// ConsumerInfo's own class handle cache, separate from BeaconManager's.
			/// </summary>
			static IntPtr java_class_handle;
			/// <summary>
			/// Resolves the nested class by its JNI name with the $ separator.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/altbeacon/beacon/BeaconManager$ConsumerInfo", ref java_class_handle);
				}
			}

			/// <summary>
			/// Target class for any nonvirtual call made on a ConsumerInfo subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType () in the constructor path to tell a plain ConsumerInfo from a
			/// subclass.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ConsumerInfo); }
			}

			/// <summary>
			/// Wraps an existing Java ConsumerInfo object without creating one.
			/// </summary>
			protected ConsumerInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached ID of the constructor whose single Java parameter is a BeaconManager.
			/// </summary>
			static IntPtr id_ctor_Lorg_altbeacon_beacon_BeaconManager_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ConsumerInfo']/constructor[@name='BeaconManager.ConsumerInfo' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconManager']]"
			[Register (".ctor", "(Lorg/altbeacon/beacon/BeaconManager;)V", "")]
			public unsafe ConsumerInfo (AltBeaconOrg.BoundBeacon.BeaconManager __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle already present means the Java object exists, so no second one is
				// created.
				if (Handle != IntPtr.Zero)
					return;

				// __self supplies the BeaconManager that the Java constructor takes as its one
				// argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (__self);
				// For a subclass, the constructor signature is built as "(L" + JNI name of GetType
				// ().DeclaringType + ";)V". When that declaring type maps to
				// org/altbeacon/beacon/BeaconManager, the text is
				// (Lorg/altbeacon/beacon/BeaconManager;)V, the same signature as the bound
				// constructor.
				if (GetType () != typeof (ConsumerInfo)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// The Java constructor runs after SetHandle has attached the allocated object,
					// using the same signature string.
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __args);
					return;
				}

				// For the exact type, the cached <init> ID of ConsumerInfo is used.
				if (id_ctor_Lorg_altbeacon_beacon_BeaconManager_ == IntPtr.Zero)
					id_ctor_Lorg_altbeacon_beacon_BeaconManager_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/altbeacon/beacon/BeaconManager;)V");
				// Allocate, attach with ownership of the local reference, then run the
				// constructor, as in BeaconManager's own constructor.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_altbeacon_beacon_BeaconManager_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_altbeacon_beacon_BeaconManager_, __args);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ServiceNotDeclaredException']"
		[Register ("org/altbeacon/beacon/BeaconManager$ServiceNotDeclaredException", DoNotGenerateAcw=true)]
		public class ServiceNotDeclaredException : Java.Lang.RuntimeException {

			/// <summary>
			/// Class handle cache for the exception's Java class.
			/// </summary>
			static IntPtr java_class_handle;
			/// <summary>
			/// Resolves the nested exception class by its JNI name.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/altbeacon/beacon/BeaconManager$ServiceNotDeclaredException", ref java_class_handle);
				}
			}

			/// <summary>
			/// Target class for nonvirtual calls on subclasses of this exception.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType () in the constructor to pick the creation path.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ServiceNotDeclaredException); }
			}

			/// <summary>
			/// Wraps an existing Java exception object; because the type derives from
			/// Java.Lang.RuntimeException and is registered under the Java class name, a Java
			/// exception of that class can be surfaced as this type.
			/// </summary>
			protected ServiceNotDeclaredException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached ID of the exception's constructor taking a BeaconManager.
			/// </summary>
			static IntPtr id_ctor_Lorg_altbeacon_beacon_BeaconManager_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ServiceNotDeclaredException']/constructor[@name='BeaconManager.ServiceNotDeclaredException' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconManager']]"
			[Register (".ctor", "(Lorg/altbeacon/beacon/BeaconManager;)V", "")]
			public unsafe ServiceNotDeclaredException (AltBeaconOrg.BoundBeacon.BeaconManager __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already attached.
				if (Handle != IntPtr.Zero)
					return;

				// The BeaconManager passed as __self is the single constructor argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (__self);
				// For a subclass, the signature string is built from the JNI name of GetType
				// ().DeclaringType, exactly as in ConsumerInfo's constructor.
				if (GetType () != typeof (ServiceNotDeclaredException)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor on the object that SetHandle has just attached.
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __args);
					return;
				}

				// For the exact type, the cached constructor ID of the bound exception class is
				// used.
				if (id_ctor_Lorg_altbeacon_beacon_BeaconManager_ == IntPtr.Zero)
					id_ctor_Lorg_altbeacon_beacon_BeaconManager_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/altbeacon/beacon/BeaconManager;)V");
				// Allocation and attachment happen before the constructor runs, so the wrapper
				// owns the handle from the start.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_altbeacon_beacon_BeaconManager_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_altbeacon_beacon_BeaconManager_, __args);
			}

		}
	}
}
