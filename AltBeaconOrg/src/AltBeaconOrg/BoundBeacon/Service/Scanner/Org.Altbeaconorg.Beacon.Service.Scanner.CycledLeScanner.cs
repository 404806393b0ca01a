/*
 * Wraps a Java scanner object so that managed code can read and write its protected fields and
 * call its scan-cycle methods through JNI, and so that Java can call back into managed subclasses.
 * Each field property looks up a JNI field ID once, caches it in a static, and then reads or
 * writes that field on the Java peer named by Handle. Each Java method that managed code can call
 * caches its method ID and picks a virtual or a non-virtual JNI call by comparing the runtime type
 * with ThresholdType. For calls going the other way, the Register attributes name handler methods
 * that build static delegates on first use; the n_ methods behind those delegates find the managed
 * wrapper for the Java object and call its virtual or abstract member. Within this type the four
 * abstract methods are called only from those callbacks, so a subclass must implement them before
 * Java can run a scan cycle through it.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace AltBeaconOrg.BoundBeacon.Service.Scanner
{
	/// <summary>
	/// <para>Repeatedly scans and stops scanning, then the restats scanning. </para>
	/// </summary>
	/// <java-name>org/altbeacon/beacon/service/scanner/CycledLeScanner</java-name>
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/scanner/CycledLeScanner", DoNotGenerateAcw=true)]
	public abstract class CycledLeScanner : global::Java.Lang.Object {

		/// <java-name>mBackgroundFlag</java-name>
		[Register ("mBackgroundFlag")]
		protected bool MBackgroundFlag {
		// The field ID is looked up by name with descriptor "Z", the JNI code for a Java boolean,
		// on first use and is reused afterwards by every instance, because field IDs belong to the
		// class, not to an object.
		get {
			if (mBackgroundFlag_jfieldId == IntPtr.Zero)
				mBackgroundFlag_jfieldId = JNIEnv.GetFieldID (class_ref, "mBackgroundFlag", "Z");
			// Reads the Java field directly on every access, so nothing is cached on the managed
			// side and a value written by Java code shows up at once.
			return JNIEnv.GetBooleanField (Handle, mBackgroundFlag_jfieldId);
		}
		// The setter repeats the lazy lookup because either accessor may run first; without it, a
		// set before any get would pass IntPtr.Zero as the field ID.
		set {
			if (mBackgroundFlag_jfieldId == IntPtr.Zero)
				mBackgroundFlag_jfieldId = JNIEnv.GetFieldID (class_ref, "mBackgroundFlag", "Z");
			JNIEnv.SetField (Handle, mBackgroundFlag_jfieldId, value);
		}
	}
	/// <summary>
	/// Shared by the getter and setter, with IntPtr.Zero meaning not looked up yet; two threads
	/// that both miss will each look it up and store the same ID.
	/// </summary>
	static IntPtr mBackgroundFlag_jfieldId;

		/// <summary>
		/// <para>The Amount of time to stop scanning between when we are not in the background. The period during this time is called "the cooldownperiod" </para>
		/// </summary>
		/// <java-name>mBetweenScanPeriod</java-name>
		[Register ("mBetweenScanPeriod")]
		protected long MBetweenScanPeriod {
		// Descriptor "J" is a Java long, which matches C# long bit for bit, so a value such as
		// 5000 set here reads back as 5000 with no narrowing.
		get {
			if (mBetweenScanPeriod_jfieldId == IntPtr.Zero)
				mBetweenScanPeriod_jfieldId = JNIEnv.GetFieldID (class_ref, "mBetweenScanPeriod", "J");
			return JNIEnv.GetLongField (Handle, mBetweenScanPeriod_jfieldId);
		}
		set {
			if (mBetweenScanPeriod_jfieldId == IntPtr.Zero)
				mBetweenScanPeriod_jfieldId = JNIEnv.GetFieldID (class_ref, "mBetweenScanPeriod", "J");
			JNIEnv.SetField (Handle, mBetweenScanPeriod_jfieldId, value);
		}
	}
	static IntPtr mBetweenScanPeriod_jfieldId;

		/// <summary>
		/// <para>Usefor discovering corrupted state of bluetooth, and forcing a restart of the Bluetooth adanptger</para>
		/// </summary>
		/// <java-name>mBluetoothCrashResolver</java-name>
		[Register ("mBluetoothCrashResolver")]
		protected AltBeaconOrg.Bluetooth.BluetoothCrashResolver MBluetoothCrashResolver {
		// Object fields use the full class descriptor, here the crash resolver's Java class, and
		// the name and descriptor must both match the Java field or the lookup fails.
		get {
			if (mBluetoothCrashResolver_jfieldId == IntPtr.Zero)
				mBluetoothCrashResolver_jfieldId = JNIEnv.GetFieldID (class_ref, "mBluetoothCrashResolver", "Lorg/altbeacon/bluetooth/BluetoothCrashResolver;");
			// GetObjectField returns a new local reference; TransferLocalRef hands it to the
			// wrapper, which releases it, so repeated reads do not fill the JNI local reference
			// table.
			return global::Java.Lang.Object.GetObject<AltBeaconOrg.Bluetooth.BluetoothCrashResolver> (JNIEnv.GetObjectField (Handle, mBluetoothCrashResolver_jfieldId), JniHandleOwnership.TransferLocalRef);
		}
		set {
			if (mBluetoothCrashResolver_jfieldId == IntPtr.Zero)
				mBluetoothCrashResolver_jfieldId = JNIEnv.GetFieldID (class_ref, "mBluetoothCrashResolver", "Lorg/altbeacon/bluetooth/BluetoothCrashResolver;");
			// The managed wrapper is turned into a local JNI handle that SetField can store in the
			// Java field.
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, mBluetoothCrashResolver_jfieldId, local_value);
			} finally {
				// Deleted in finally so the local reference is released even when SetField throws;
				// the Java field keeps its own reference, so deleting the local one does not free
				// the stored object.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
	}
	static IntPtr mBluetoothCrashResolver_jfieldId;

		/// <summary>
		/// <para>Android itents require context</para>
		/// </summary>
		/// <java-name>mContext</java-name>
		[Register ("mContext")]
		protected global::Android.Content.Context MContext {
		get {
			if (mContext_jfieldId == IntPtr.Zero)
				mContext_jfieldId = JNIEnv.GetFieldID (class_ref, "mContext", "Landroid/content/Context;");
			// Each read returns a wrapper for whatever object the Java field holds at that moment,
			// so a value read earlier can be out of date if Java code has replaced it since.
			return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.GetObjectField (Handle, mContext_jfieldId), JniHandleOwnership.TransferLocalRef);
		}
		set {
			if (mContext_jfieldId == IntPtr.Zero)
				mContext_jfieldId = JNIEnv.GetFieldID (class_ref, "mContext", "Landroid/content/Context;");
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, mContext_jfieldId, local_value);
			} finally {
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
	}
	static IntPtr mContext_jfieldId;

		/// <java-name>mCycledLeScanCallback</java-name>
		[Register ("mCycledLeScanCallback")]
		protected AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback MCycledLeScanCallback {
		get {
			if (mCycledLeScanCallback_jfieldId == IntPtr.Zero)
				mCycledLeScanCallback_jfieldId = JNIEnv.GetFieldID (class_ref, "mCycledLeScanCallback", "Lorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;");
			// The field is typed by the Java interface, so GetObject hands back a managed object
			// that implements ICycledLeScanCallback rather than a concrete class.
			return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback> (JNIEnv.GetObjectField (Handle, mCycledLeScanCallback_jfieldId), JniHandleOwnership.TransferLocalRef);
		}
		set {
			if (mCycledLeScanCallback_jfieldId == IntPtr.Zero)
				mCycledLeScanCallback_jfieldId = JNIEnv.GetFieldID (class_ref, "mCycledLeScanCallback", "Lorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;");
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, mCycledLeScanCallback_jfieldId, local_value);
			} finally {
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
	}
	static IntPtr mCycledLeScanCallback_jfieldId;

		/// <summary>
		/// <para>Part of talking to bluetooth... we want to schedule actions..</para>
		/// </summary>
		/// <java-name>mHandler</java-name>
		[Register ("mHandler")]
		protected global::Android.OS.Handler MHandler {
		get {
			if (mHandler_jfieldId == IntPtr.Zero)
				mHandler_jfieldId = JNIEnv.GetFieldID (class_ref, "mHandler", "Landroid/os/Handler;");
			// Read fresh from the Java field on each access like the other object fields; holding
			// the returned wrapper does not keep the field pointing at the same Handler.
			return global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (JNIEnv.GetObjectField (Handle, mHandler_jfieldId), JniHandleOwnership.TransferLocalRef);
		}
		set {
			if (mHandler_jfieldId == IntPtr.Zero)
				mHandler_jfieldId = JNIEnv.GetFieldID (class_ref, "mHandler", "Landroid/os/Handler;");
			IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, mHandler_jfieldId, local_value);
			} finally {
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
	}
	static IntPtr mHandler_jfieldId;

		/// <summary>
		/// <para>When the next scan cycle should start, as a time as returned by "SystemClock.elapsedRealtime();"</para>
		/// </summary>
		/// <java-name>mNextScanCycleStartTime</java-name>
		[Register ("mNextScanCycleStartTime")]
		protected long MNextScanCycleStartTime {
		get {
			if (mNextScanCycleStartTime_jfieldId == IntPtr.Zero)
				mNextScanCycleStartTime_jfieldId = JNIEnv.GetFieldID (class_ref, "mNextScanCycleStartTime", "J");
			// Stored as a Java long, so a millisecond time of, say, 120000 is kept as 120000
			// without truncation.
			return JNIEnv.GetLongField (Handle, mNextScanCycleStartTime_jfieldId);
		}
		set {
			if (mNextScanCycleStartTime_jfieldId == IntPtr.Zero)
				mNextScanCycleStartTime_jfieldId = JNIEnv.GetFieldID (class_ref, "mNextScanCycleStartTime", "J");
			JNIEnv.SetField (Handle, mNextScanCycleStartTime_jfieldId, value);
		}
	}
	static IntPtr mNextScanCycleStartTime_jfieldId;

		/// <summary>
		/// <para>Boolean to indicate that an attempt to start a scan was made when it was detected that bluetooth was down, so if it comes up, we will recover automatically.</para>
		/// </summary>
		/// <java-name>mRestartNeeded</java-name>
		[Register ("mRestartNeeded")]
		protected bool MRestartNeeded {
		get {
			if (mRestartNeeded_jfieldId == IntPtr.Zero)
				mRestartNeeded_jfieldId = JNIEnv.GetFieldID (class_ref, "mRestartNeeded", "Z");
			// Read on each access with no managed copy, so a value set here is seen by the Java
			// side on its next check and the other way round.
			return JNIEnv.GetBooleanField (Handle, mRestartNeeded_jfieldId);
		}
		set {
			if (mRestartNeeded_jfieldId == IntPtr.Zero)
				mRestartNeeded_jfieldId = JNIEnv.GetFieldID (class_ref, "mRestartNeeded", "Z");
			JNIEnv.SetField (Handle, mRestartNeeded_jfieldId, value);
		}
	}
	static IntPtr mRestartNeeded_jfieldId;

		/// <java-name>mScanningPaused</java-name>
		[Register ("mScanningPaused")]
		protected bool MScanningPaused {
		get {
			if (mScanningPaused_jfieldId == IntPtr.Zero)
				mScanningPaused_jfieldId = JNIEnv.GetFieldID (class_ref, "mScanningPaused", "Z");
			// Same pattern as the other boolean fields: the descriptor "Z" and the name must match
			// the Java field exactly.
			return JNIEnv.GetBooleanField (Handle, mScanningPaused_jfieldId);
		}
		set {
			if (mScanningPaused_jfieldId == IntPtr.Zero)
				mScanningPaused_jfieldId = JNIEnv.GetFieldID (class_ref, "mScanningPaused", "Z");
			JNIEnv.SetField (Handle, mScanningPaused_jfieldId, value);
		}
	}
	static IntPtr mScanningPaused_jfieldId;
		/// <summary>
		/// Holds the class reference after the first FindClass call and is passed by ref so that
		/// the lookup fills it once and returns it afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field and method ID in this type is looked up against this class, so this name has
		/// to stay the same as the one in the type's Register attribute.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/altbeacon/beacon/service/scanner/CycledLeScanner", ref java_class_handle);
			}
		}

		/// <summary>
		/// Target class for the non-virtual calls made when the object is a managed subclass, so
		/// that the Java implementation of a method on this class is the one that runs.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each Java-call wrapper below to choose between virtual and
		/// non-virtual dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CycledLeScanner); }
		}

		/// <summary>
		/// Used when a Java object already exists and only needs a managed wrapper; transfer says
		/// whether the wrapper takes over the reference in javaReference.
		/// </summary>
		protected CycledLeScanner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID, cached on first use and used only when the object being built is
		/// exactly this type.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_JJZLorg_altbeacon_beacon_service_scanner_CycledLeScanCallback_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_;
		/// <summary>
		/// Creates the Java peer for a new managed object; the arguments are a Context, two longs,
		/// a boolean, a callback and a crash resolver, in the order of the JNI descriptor.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V", "")]
		protected unsafe CycledLeScanner (global::Android.Content.Context p0, long p1, long p2, bool p3, AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback p4, AltBeaconOrg.Bluetooth.BluetoothCrashResolver p5)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call starts with no peer, so a non-zero Handle here means a Java object is
			// already bound to this managed instance; creating another would leave two peers, so
			// the constructor returns early.
			if (Handle != IntPtr.Zero)
				return;

			// The descriptor must list the same types in the same order as the JValue array; if
			// they differ, the JNI call reads the wrong argument slots.
			const string __id = "(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V";
			try {
				// The six argument slots live on the stack only for the length of this
				// constructor, which is long enough for both create calls below.
				JValue* __args = stackalloc JValue [6];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				// For a managed subclass the Java object must belong to the subclass's own Java
				// type, so that Java calls to overridden or abstract methods reach the managed
				// code; StartCreateInstance takes the managed Type and finds the matching Java
				// constructor by the descriptor.
				if (GetType () != typeof (CycledLeScanner)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					// Handle is set before FinishCreateInstance runs the Java constructor, so a
					// callback into managed code during construction can already find this
					// wrapper.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// Reached only when GetType() is exactly this type; the ID is cached because the
				// class never changes for this path.
				if (id_ctor_Landroid_content_Context_JJZLorg_altbeacon_beacon_service_scanner_CycledLeScanCallback_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_JJZLorg_altbeacon_beacon_service_scanner_CycledLeScanCallback_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_ = JNIEnv.GetMethodID (class_ref, "<init>", __id);
				// The same two steps as the subclass path, but using this class and the cached
				// constructor ID.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_JJZLorg_altbeacon_beacon_service_scanner_CycledLeScanCallback_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_JJZLorg_altbeacon_beacon_service_scanner_CycledLeScanCallback_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_, __args);
			} finally {
			}
		}

		/// <summary>
		/// The delegate Java calls for getBluetoothAdapter, built once and then reused for every
		/// call.
		/// </summary>
		static Delegate cb_getBluetoothAdapter;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on BluetoothAdapter, which is how
		/// the runtime finds it; nothing in this type calls it directly.
		/// </summary>
		static Delegate GetGetBluetoothAdapterHandler ()
		{
			if (cb_getBluetoothAdapter == null)
				cb_getBluetoothAdapter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBluetoothAdapter);
			return cb_getBluetoothAdapter;
		}

		/// <summary>
		/// DoNotTransfer because the this reference belongs to the JNI call frame and Java releases
		/// it; the wrapper must not delete it.
		/// </summary>
		static IntPtr n_GetBluetoothAdapter (IntPtr jnienv, IntPtr native__this)
		{
			// The value comes from the managed property, which a subclass may override, and goes
			// back to Java as a new local reference that the caller's frame then owns.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BluetoothAdapter);
		}
#pragma warning restore 0169

		static IntPtr id_getBluetoothAdapter;
		protected virtual unsafe global::Android.Bluetooth.BluetoothAdapter BluetoothAdapter {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='getBluetoothAdapter' and count(parameter)=0]"
			[Register ("getBluetoothAdapter", "()Landroid/bluetooth/BluetoothAdapter;", "GetGetBluetoothAdapterHandler")]
			get {
				if (id_getBluetoothAdapter == IntPtr.Zero)
					id_getBluetoothAdapter = JNIEnv.GetMethodID (class_ref, "getBluetoothAdapter", "()Landroid/bluetooth/BluetoothAdapter;");

				// When GetType() equals ThresholdType a plain virtual call lets Java choose the
				// implementation; otherwise the caller is a managed subclass, and a virtual call
				// could land in its Java override, which forwards back to managed code and, if
				// that override calls base, into this getter again without end. The non-virtual
				// call runs this class's Java method instead, and its method ID is looked up on
				// every call rather than cached.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothAdapter> (JNIEnv.CallObjectMethod  (Handle, id_getBluetoothAdapter), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothAdapter> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBluetoothAdapter", "()Landroid/bluetooth/BluetoothAdapter;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getWakeUpOperation;
#pragma warning disable 0169
		static Delegate GetGetWakeUpOperationHandler ()
		{
			if (cb_getWakeUpOperation == null)
				cb_getWakeUpOperation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWakeUpOperation);
			return cb_getWakeUpOperation;
		}

		static IntPtr n_GetWakeUpOperation (IntPtr jnienv, IntPtr native__this)
		{
			// Java's call is forwarded to the managed WakeUpOperation property, so an override in
			// a subclass decides the PendingIntent Java receives.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).WakeUpOperation);
		}
#pragma warning restore 0169

		static IntPtr id_getWakeUpOperation;
		protected virtual unsafe global::Android.App.PendingIntent WakeUpOperation {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='getWakeUpOperation' and count(parameter)=0]"
			[Register ("getWakeUpOperation", "()Landroid/app/PendingIntent;", "GetGetWakeUpOperationHandler")]
			get {
				if (id_getWakeUpOperation == IntPtr.Zero)
					id_getWakeUpOperation = JNIEnv.GetMethodID (class_ref, "getWakeUpOperation", "()Landroid/app/PendingIntent;");

				// Same dispatch rule as BluetoothAdapter: virtual for this exact type, non-virtual
				// through ThresholdClass for subclasses.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.App.PendingIntent> (JNIEnv.CallObjectMethod  (Handle, id_getWakeUpOperation), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.App.PendingIntent> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWakeUpOperation", "()Landroid/app/PendingIntent;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_cancelWakeUpAlarm;
#pragma warning disable 0169
		static Delegate GetCancelWakeUpAlarmHandler ()
		{
			if (cb_cancelWakeUpAlarm == null)
				cb_cancelWakeUpAlarm = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelWakeUpAlarm);
			return cb_cancelWakeUpAlarm;
		}

		static void n_CancelWakeUpAlarm (IntPtr jnienv, IntPtr native__this)
		{
			// Java calls to cancelWakeUpAlarm land here and run the managed virtual method, so a
			// managed override replaces the Java behaviour for calls made from Java too.
			global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CancelWakeUpAlarm ();
		}
#pragma warning restore 0169

		static IntPtr id_cancelWakeUpAlarm;
		[Register ("cancelWakeUpAlarm", "()V", "GetCancelWakeUpAlarmHandler")]
		protected virtual unsafe void CancelWakeUpAlarm ()
		{
			if (id_cancelWakeUpAlarm == IntPtr.Zero)
				id_cancelWakeUpAlarm = JNIEnv.GetMethodID (class_ref, "cancelWakeUpAlarm", "()V");

			// No arguments, so no JValue array is needed and only the method ID and dispatch
			// choice matter.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_cancelWakeUpAlarm);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cancelWakeUpAlarm", "()V"));
		}

		static IntPtr id_createScanner_Landroid_content_Context_JJZLorg_altbeacon_beacon_service_scanner_CycledLeScanCallback_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_;
		/// <summary>
		/// Calls Java's static createScanner with the same six arguments as the constructor; the
		/// Java side decides which object is built, and the caller sees it only as a
		/// CycledLeScanner.
		/// </summary>
		[Register ("createScanner", "(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)Lorg/altbeacon/beacon/service/scanner/CycledLeScanner;", "")]
		public static unsafe AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner CreateScanner (global::Android.Content.Context p0, long p1, long p2, bool p3, AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback p4, AltBeaconOrg.Bluetooth.BluetoothCrashResolver p5)
		{
			// A static method ID is looked up with GetStaticMethodID because the call has no
			// instance.
			if (id_createScanner_Landroid_content_Context_JJZLorg_altbeacon_beacon_service_scanner_CycledLeScanCallback_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_ == IntPtr.Zero)
				id_createScanner_Landroid_content_Context_JJZLorg_altbeacon_beacon_service_scanner_CycledLeScanCallback_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_ = JNIEnv.GetStaticMethodID (class_ref, "createScanner", "(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)Lorg/altbeacon/beacon/service/scanner/CycledLeScanner;");
			JValue* __args = stackalloc JValue [6];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			__args [4] = new JValue (p4);
			__args [5] = new JValue (p5);
			// The local reference returned by the static call is handed to the wrapper through
			// TransferLocalRef.
			return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createScanner_Landroid_content_Context_JJZLorg_altbeacon_beacon_service_scanner_CycledLeScanCallback_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_deferScanIfNeeded;
#pragma warning disable 0169
		static Delegate GetDeferScanIfNeededHandler ()
		{
			if (cb_deferScanIfNeeded == null)
				cb_deferScanIfNeeded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_DeferScanIfNeeded);
			return cb_deferScanIfNeeded;
		}

		static bool n_DeferScanIfNeeded (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's call to the abstract DeferScanIfNeeded; the bool the subclass
			// returns becomes the Java method's boolean result.
			return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DeferScanIfNeeded ();
		}
#pragma warning restore 0169

		static Delegate cb_finishScan;
#pragma warning disable 0169
		static Delegate GetFinishScanHandler ()
		{
			if (cb_finishScan == null)
				cb_finishScan = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_FinishScan);
			return cb_finishScan;
		}

		static void n_FinishScan (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards to the abstract FinishScan; Java reaches the subclass implementation only
			// through this path.
			global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).FinishScan ();
		}
#pragma warning restore 0169

		static Delegate cb_scanLeDevice_Ljava_lang_Boolean_;
#pragma warning disable 0169
		static Delegate GetScanLeDevice_Ljava_lang_Boolean_Handler ()
		{
			if (cb_scanLeDevice_Ljava_lang_Boolean_ == null)
				cb_scanLeDevice_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ScanLeDevice_Ljava_lang_Boolean_);
			return cb_scanLeDevice_Ljava_lang_Boolean_;
		}

		static void n_ScanLeDevice_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is a boxed java.lang.Boolean, not a primitive, so Java may pass null;
			// DoNotTransfer because that reference belongs to the calling frame.
			global::Java.Lang.Boolean p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ScanLeDevice (p0);
		}
#pragma warning restore 0169

		static IntPtr id_scanLeDevice_Ljava_lang_Boolean_;
		[Register ("scanLeDevice", "(Ljava/lang/Boolean;)V", "GetScanLeDevice_Ljava_lang_Boolean_Handler")]
		protected virtual unsafe void ScanLeDevice (global::Java.Lang.Boolean p0)
		{
			if (id_scanLeDevice_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_scanLeDevice_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "scanLeDevice", "(Ljava/lang/Boolean;)V");
			JValue* __args = stackalloc JValue [1];
			// The JValue carries the Boolean object's handle, matching the
			// "(Ljava/lang/Boolean;)V" descriptor rather than a primitive "Z".
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_scanLeDevice_Ljava_lang_Boolean_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "scanLeDevice", "(Ljava/lang/Boolean;)V"), __args);
		}

		static Delegate cb_scheduleScanCycleStop;
#pragma warning disable 0169
		static Delegate GetScheduleScanCycleStopHandler ()
		{
			if (cb_scheduleScanCycleStop == null)
				cb_scheduleScanCycleStop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ScheduleScanCycleStop);
			return cb_scheduleScanCycleStop;
		}

		static void n_ScheduleScanCycleStop (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's call to the managed virtual ScheduleScanCycleStop.
			global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ScheduleScanCycleStop ();
		}
#pragma warning restore 0169

		static IntPtr id_scheduleScanCycleStop;
		[Register ("scheduleScanCycleStop", "()V", "GetScheduleScanCycleStopHandler")]
		protected virtual unsafe void ScheduleScanCycleStop ()
		{
			if (id_scheduleScanCycleStop == IntPtr.Zero)
				id_scheduleScanCycleStop = JNIEnv.GetMethodID (class_ref, "scheduleScanCycleStop", "()V");

			// Same dispatch rule as the other wrappers, with no arguments to pass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_scheduleScanCycleStop);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "scheduleScanCycleStop", "()V"));
		}

		static Delegate cb_setScanPeriods_JJZ;
#pragma warning disable 0169
		static Delegate GetSetScanPeriods_JJZHandler ()
		{
			if (cb_setScanPeriods_JJZ == null)
				cb_setScanPeriods_JJZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, long, bool>) n_SetScanPeriods_JJZ);
			return cb_setScanPeriods_JJZ;
		}

		static void n_SetScanPeriods_JJZ (IntPtr jnienv, IntPtr native__this, long p0, long p1, bool p2)
		{
			// The three primitives arrive as long, long and bool and go straight to the managed
			// SetScanPeriods, which a subclass may override.
			global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetScanPeriods (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_setScanPeriods_JJZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='setScanPeriods' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='boolean']]"
		[Register ("setScanPeriods", "(JJZ)V", "GetSetScanPeriods_JJZHandler")]
		public virtual unsafe void SetScanPeriods (long p0, long p1, bool p2)
		{
			if (id_setScanPeriods_JJZ == IntPtr.Zero)
				id_setScanPeriods_JJZ = JNIEnv.GetMethodID (class_ref, "setScanPeriods", "(JJZ)V");
			// Packed in descriptor order "(JJZ)": p0 and p1 as longs, then p2 as a boolean;
			// swapping them would put a long into the boolean slot.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Public entry point, so managed callers outside the hierarchy reach Java's
			// setScanPeriods through this same dispatch rule.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setScanPeriods_JJZ, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScanPeriods", "(JJZ)V"), __args);
		}

		static Delegate cb_setWakeUpAlarm;
#pragma warning disable 0169
		static Delegate GetSetWakeUpAlarmHandler ()
		{
			if (cb_setWakeUpAlarm == null)
				cb_setWakeUpAlarm = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetWakeUpAlarm);
			return cb_setWakeUpAlarm;
		}

		static void n_SetWakeUpAlarm (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's call to the managed virtual SetWakeUpAlarm.
			global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetWakeUpAlarm ();
		}
#pragma warning restore 0169

		static IntPtr id_setWakeUpAlarm;
		[Register ("setWakeUpAlarm", "()V", "GetSetWakeUpAlarmHandler")]
		protected virtual unsafe void SetWakeUpAlarm ()
		{
			if (id_setWakeUpAlarm == IntPtr.Zero)
				id_setWakeUpAlarm = JNIEnv.GetMethodID (class_ref, "setWakeUpAlarm", "()V");

			// Same dispatch rule: virtual call for this exact type, non-virtual through
			// ThresholdClass for a managed subclass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setWakeUpAlarm);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWakeUpAlarm", "()V"));
		}

		static Delegate cb_start;
#pragma warning disable 0169
		static Delegate GetStartHandler ()
		{
			if (cb_start == null)
				cb_start = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Start);
			return cb_start;
		}

		static void n_Start (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's call to the managed Start, so a subclass override also receives
			// calls that start from Java.
			global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Start ();
		}
#pragma warning restore 0169

		static IntPtr id_start;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='start' and count(parameter)=0]"
		[Register ("start", "()V", "GetStartHandler")]
		public virtual unsafe void Start ()
		{
			if (id_start == IntPtr.Zero)
				id_start = JNIEnv.GetMethodID (class_ref, "start", "()V");

			// Public, so any managed holder of a scanner can begin the Java cycle through this
			// call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_start);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "start", "()V"));
		}

		static Delegate cb_startScan;
#pragma warning disable 0169
		static Delegate GetStartScanHandler ()
		{
			if (cb_startScan == null)
				cb_startScan = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartScan);
			return cb_startScan;
		}

		static void n_StartScan (IntPtr jnienv, IntPtr native__this)
		{
			// StartScan has no managed-to-Java wrapper in this type; this callback is the only way
			// Java reaches the subclass's implementation.
			global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StartScan ();
		}
#pragma warning restore 0169

		static Delegate cb_stop;
#pragma warning disable 0169
		static Delegate GetStopHandler ()
		{
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Stop);
			return cb_stop;
		}

		static void n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's call to the managed virtual Stop.
			global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Stop ();
		}
#pragma warning restore 0169

		static IntPtr id_stop;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='stop' and count(parameter)=0]"
		[Register ("stop", "()V", "GetStopHandler")]
		public virtual unsafe void Stop ()
		{
			if (id_stop == IntPtr.Zero)
				id_stop = JNIEnv.GetMethodID (class_ref, "stop", "()V");

			// Mirrors Start: virtual dispatch for this exact type, non-virtual through
			// ThresholdClass for a subclass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_stop);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stop", "()V"));
		}

		static Delegate cb_stopScan;
#pragma warning disable 0169
		static Delegate GetStopScanHandler ()
		{
			if (cb_stopScan == null)
				cb_stopScan = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopScan);
			return cb_stopScan;
		}

		static void n_StopScan (IntPtr jnienv, IntPtr native__this)
		{
			// Like StartScan, StopScan is reached from Java only through this callback.
			global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopScan ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Each subclass must supply the decision; its result reaches Java through
		/// n_DeferScanIfNeeded.
		/// </summary>
		[Register ("deferScanIfNeeded", "()Z", "GetDeferScanIfNeededHandler")]
		protected abstract bool DeferScanIfNeeded ();

		/// <summary>
		/// Abstract with no Java-call wrapper here, so the subclass implementation is the only code
		/// that runs when Java calls finishScan.
		/// </summary>
		[Register ("finishScan", "()V", "GetFinishScanHandler")]
		protected abstract void FinishScan ();

		/// <summary>
		/// Called by Java through n_StartScan; the subclass supplies the whole implementation.
		/// </summary>
		[Register ("startScan", "()V", "GetStartScanHandler")]
		protected abstract void StartScan ();

		/// <summary>
		/// Called by Java through n_StopScan; the subclass supplies the whole implementation.
		/// </summary>
		[Register ("stopScan", "()V", "GetStopScanHandler")]
		protected abstract void StopScan ();

	}
}
