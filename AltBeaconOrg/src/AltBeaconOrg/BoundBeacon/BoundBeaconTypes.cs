/*
 * Managed wrappers let C# code call into the Java beacon library through the Java Native
 * Interface. Each wrapper class finds its Java class once and keeps it in java_class_handle. Each
 * Java method ID is looked up on first use and kept in a static field, so later calls skip the
 * lookup. Calls pack their arguments into a stack-allocated JValue array and invoke the Java
 * method on the object's Handle or on the class. Any returned reference is wrapped in a managed
 * object that takes over the local reference. Region objects are built from Identifier values such
 * as those FromInt or Parse return, and the interfaces map Java callback types by name.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

namespace AltBeaconOrg.BoundBeacon {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']"
	[Register ("org/altbeacon/beacon/Identifier", DoNotGenerateAcw=true)]
	public class Identifier : Java.Lang.Object {

		/// <summary>
		/// Holds the Java class reference once class_ref has looked it up, and stays zero until
		/// then.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle through the ref on the first call and returns
				// the stored handle afterwards, so every method ID lookup in this class shares one
				// class reference.
				return JNIEnv.FindClass ("org/altbeacon/beacon/Identifier", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper binds, so a managed subclass can be told apart from the bound
		/// class itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Identifier); }
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a Java object; GetObject reaches this
		/// constructor when it turns a returned reference into an Identifier, and transfer says
		/// whether the wrapper takes over that reference.
		/// </summary>
		protected Identifier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the static fromInt, zero until FromInt first runs.
		/// </summary>
		static IntPtr id_fromInt_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='fromInt' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromInt", "(I)Lorg/altbeacon/beacon/Identifier;", "")]
		public static unsafe AltBeaconOrg.BoundBeacon.Identifier FromInt (int p0)
		{
			// A zero field means the ID has not been fetched yet, so the lookup cost is paid only
			// on the first call.
			if (id_fromInt_I == IntPtr.Zero)
				id_fromInt_I = JNIEnv.GetStaticMethodID (class_ref, "fromInt", "(I)Lorg/altbeacon/beacon/Identifier;");
			// One slot for the single int argument; the stack memory only has to live for the
			// synchronous call below.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// TransferLocalRef makes the new wrapper the owner of the returned local reference, so
			// the caller must not delete it.
			return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Identifier> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromInt_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_parse_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("parse", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Identifier;", "")]
		public static unsafe AltBeaconOrg.BoundBeacon.Identifier Parse (string p0)
		{
			if (id_parse_Ljava_lang_String_ == IntPtr.Zero)
				id_parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "parse", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Identifier;");
			// The managed string becomes a new Java string whose local reference is owned here;
			// the finally block releases it whether the call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Identifier> (JNIEnv.CallStaticObjectMethod  (class_ref, id_parse_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting right after the call keeps each Parse from holding a local reference
				// slot for its Java string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_toInt;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='toInt' and count(parameter)=0]"
		[Register ("toInt", "()I", "")]
		public unsafe int ToInt ()
		{
			// An instance method ID comes from GetMethodID rather than GetStaticMethodID, because
			// toInt runs on this object's Handle.
			if (id_toInt == IntPtr.Zero)
				id_toInt = JNIEnv.GetMethodID (class_ref, "toInt", "()I");
			// A primitive int comes back directly, so there is no reference to release.
			return JNIEnv.CallIntMethod  (Handle, id_toInt);
		}

		static IntPtr id_toString;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='toString' and count(parameter)=0]"
		[Register ("toString", "()Ljava/lang/String;", "")]
		public override unsafe string ToString ()
		{
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
			// GetString converts the returned Java string to a managed string and, with
			// TransferLocalRef, frees the local reference afterwards; the text is whatever Java's
			// toString yields, not the managed default.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Region']"
	[Register ("org/altbeacon/beacon/Region", DoNotGenerateAcw=true)]
	public class Region : Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Same caching as in Identifier, but with a separate handle for the Region class.
				return JNIEnv.FindClass ("org/altbeacon/beacon/Region", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Region); }
		}

		/// <summary>
		/// Wraps an existing Java Region reference; unlike the public constructor, it never creates
		/// a Java object.
		/// </summary>
		protected Region (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// ID of the four-argument Java constructor, used only when the exact Region type is being
		/// built.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Lorg_altbeacon_beacon_Identifier_Lorg_altbeacon_beacon_Identifier_Lorg_altbeacon_beacon_Identifier_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Region']/constructor[@name='Region' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.altbeacon.beacon.Identifier'] and parameter[3][@type='org.altbeacon.beacon.Identifier'] and parameter[4][@type='org.altbeacon.beacon.Identifier']]"
		[Register (".ctor", "(Ljava/lang/String;Lorg/altbeacon/beacon/Identifier;Lorg/altbeacon/beacon/Identifier;Lorg/altbeacon/beacon/Identifier;)V", "")]
		public unsafe Region (string p0, AltBeaconOrg.BoundBeacon.Identifier p1, AltBeaconOrg.BoundBeacon.Identifier p2, AltBeaconOrg.BoundBeacon.Identifier p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object already backs this instance, so the
			// constructor returns without creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// p0 becomes a Java string owned here and freed in the finally block; the three
			// Identifiers are passed by their existing handles.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// A managed subclass of Region is created as the Java class registered for
				// GetType(), so the Java object matches the managed type; the exact Region type
				// takes the cached-ID path below instead.
				if (GetType () != typeof (Region)) {
					// StartCreateInstance allocates the Java object, and SetHandle takes over its
					// local reference; Handle must be set first because FinishCreateInstance then
					// runs the Java constructor on it with the same arguments.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Lorg/altbeacon/beacon/Identifier;Lorg/altbeacon/beacon/Identifier;Lorg/altbeacon/beacon/Identifier;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Lorg/altbeacon/beacon/Identifier;Lorg/altbeacon/beacon/Identifier;Lorg/altbeacon/beacon/Identifier;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_Lorg_altbeacon_beacon_Identifier_Lorg_altbeacon_beacon_Identifier_Lorg_altbeacon_beacon_Identifier_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Lorg_altbeacon_beacon_Identifier_Lorg_altbeacon_beacon_Identifier_Lorg_altbeacon_beacon_Identifier_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Lorg/altbeacon/beacon/Identifier;Lorg/altbeacon/beacon/Identifier;Lorg/altbeacon/beacon/Identifier;)V");
				// For Region itself, the same allocate, take handle, run constructor sequence is
				// used, but with class_ref and the constructor ID fetched once.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Lorg_altbeacon_beacon_Identifier_Lorg_altbeacon_beacon_Identifier_Lorg_altbeacon_beacon_Identifier_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Lorg_altbeacon_beacon_Identifier_Lorg_altbeacon_beacon_Identifier_Lorg_altbeacon_beacon_Identifier_, __args);
			} finally {
				// Runs on both creation paths, including the subclass return and any exception, so
				// the Java string reference is released in each case.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Region keeps its own method IDs, apart from Beacon's fields of the same names, because
		/// each ID is looked up against a different class.
		/// </summary>
		static IntPtr id_getId1;
		public unsafe AltBeaconOrg.BoundBeacon.Identifier Id1 {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Region']/method[@name='getId1' and count(parameter)=0]"
			[Register ("getId1", "()Lorg/altbeacon/beacon/Identifier;", "")]
			get {
				if (id_getId1 == IntPtr.Zero)
					id_getId1 = JNIEnv.GetMethodID (class_ref, "getId1", "()Lorg/altbeacon/beacon/Identifier;");
				// Each read makes a Java call and wraps the result in a new reference; a null Java
				// result comes back as null.
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Identifier> (JNIEnv.CallObjectMethod  (Handle, id_getId1), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getId2;
		public unsafe AltBeaconOrg.BoundBeacon.Identifier Id2 {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Region']/method[@name='getId2' and count(parameter)=0]"
			[Register ("getId2", "()Lorg/altbeacon/beacon/Identifier;", "")]
			get {
				if (id_getId2 == IntPtr.Zero)
					id_getId2 = JNIEnv.GetMethodID (class_ref, "getId2", "()Lorg/altbeacon/beacon/Identifier;");
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Identifier> (JNIEnv.CallObjectMethod  (Handle, id_getId2), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getId3;
		public unsafe AltBeaconOrg.BoundBeacon.Identifier Id3 {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Region']/method[@name='getId3' and count(parameter)=0]"
			[Register ("getId3", "()Lorg/altbeacon/beacon/Identifier;", "")]
			get {
				if (id_getId3 == IntPtr.Zero)
					id_getId3 = JNIEnv.GetMethodID (class_ref, "getId3", "()Lorg/altbeacon/beacon/Identifier;");
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Identifier> (JNIEnv.CallObjectMethod  (Handle, id_getId3), JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']"
	[Register ("org/altbeacon/beacon/Beacon", DoNotGenerateAcw=true)]
	public class Beacon : Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/altbeacon/beacon/Beacon", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Beacon); }
		}

		/// <summary>
		/// C# code gets a Beacon only by wrapping a Java reference through this constructor, since
		/// no public constructor is declared.
		/// </summary>
		protected Beacon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getId1;
		/// <summary>
		/// Every read fetches the value from Java again; only the method ID is cached.
		/// </summary>
		public unsafe AltBeaconOrg.BoundBeacon.Identifier Id1 {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getId1' and count(parameter)=0]"
			[Register ("getId1", "()Lorg/altbeacon/beacon/Identifier;", "")]
			get {
				if (id_getId1 == IntPtr.Zero)
					id_getId1 = JNIEnv.GetMethodID (class_ref, "getId1", "()Lorg/altbeacon/beacon/Identifier;");
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Identifier> (JNIEnv.CallObjectMethod  (Handle, id_getId1), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getId2;
		public unsafe AltBeaconOrg.BoundBeacon.Identifier Id2 {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getId2' and count(parameter)=0]"
			[Register ("getId2", "()Lorg/altbeacon/beacon/Identifier;", "")]
			get {
				if (id_getId2 == IntPtr.Zero)
					id_getId2 = JNIEnv.GetMethodID (class_ref, "getId2", "()Lorg/altbeacon/beacon/Identifier;");
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Identifier> (JNIEnv.CallObjectMethod  (Handle, id_getId2), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getId3;
		public unsafe AltBeaconOrg.BoundBeacon.Identifier Id3 {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getId3' and count(parameter)=0]"
			[Register ("getId3", "()Lorg/altbeacon/beacon/Identifier;", "")]
			get {
				if (id_getId3 == IntPtr.Zero)
					id_getId3 = JNIEnv.GetMethodID (class_ref, "getId3", "()Lorg/altbeacon/beacon/Identifier;");
				return global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Identifier> (JNIEnv.CallObjectMethod  (Handle, id_getId3), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getRssi;
		public unsafe int Rssi {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getRssi' and count(parameter)=0]"
			[Register ("getRssi", "()I", "")]
			get {
				if (id_getRssi == IntPtr.Zero)
					id_getRssi = JNIEnv.GetMethodID (class_ref, "getRssi", "()I");
				// The signal strength is returned as Java gives it, with no conversion or caching.
				return JNIEnv.CallIntMethod  (Handle, id_getRssi);
			}
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconConsumer']"
	[Register ("org/altbeacon/beacon/BeaconConsumer", "", "")]
	public interface IBeaconConsumer : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconConsumer']/method[@name='onBeaconServiceConnect' and count(parameter)=0]"
		[Register ("onBeaconServiceConnect", "()V", "")]
		void OnBeaconServiceConnect ();
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='RangeNotifier']"
	[Register ("org/altbeacon/beacon/RangeNotifier", "", "")]
	public interface IRangeNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='RangeNotifier']/method[@name='didRangeBeaconsInRegion' and count(parameter)=2 and parameter[1][@type='java.util.Collection&lt;org.altbeacon.beacon.Beacon&gt;'] and parameter[2][@type='org.altbeacon.beacon.Region']]"
		[Register ("didRangeBeaconsInRegion", "(Ljava/util/Collection;Lorg/altbeacon/beacon/Region;)V", "")]
		void DidRangeBeaconsInRegion (System.Collections.Generic.ICollection<AltBeaconOrg.BoundBeacon.Beacon> p0, AltBeaconOrg.BoundBeacon.Region p1);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']"
	[Register ("org/altbeacon/beacon/MonitorNotifier", "", "")]
	public interface IMonitorNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']/method[@name='didEnterRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("didEnterRegion", "(Lorg/altbeacon/beacon/Region;)V", "")]
		void DidEnterRegion (AltBeaconOrg.BoundBeacon.Region p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']/method[@name='didExitRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("didExitRegion", "(Lorg/altbeacon/beacon/Region;)V", "")]
		void DidExitRegion (AltBeaconOrg.BoundBeacon.Region p0);
	}
}

namespace AltBeaconOrg.BoundBeacon.Simulator {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.simulator']/interface[@name='BeaconSimulator']"
	[Register ("org/altbeacon/beacon/simulator/BeaconSimulator", "", "")]
	public interface IBeaconSimulator : IJavaObject {
	}
}

namespace AltBeaconOrg.BoundBeacon.Service.Scanner {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='NonBeaconLeScanCallback']"
	[Register ("org/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback", "", "")]
	public interface INonBeaconLeScanCallback : IJavaObject {
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='CycledLeScanCallback']"
	[Register ("org/altbeacon/beacon/service/scanner/CycledLeScanCallback", "", "")]
	public interface ICycledLeScanCallback : IJavaObject {
	}
}

namespace AltBeaconOrg.Bluetooth {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']"
	[Register ("org/altbeacon/bluetooth/BluetoothCrashResolver", DoNotGenerateAcw=true)]
	public class BluetoothCrashResolver : Java.Lang.Object {

		/// <summary>
		/// The only member: it wraps an existing Java BluetoothCrashResolver reference, and no Java
		/// method can be called through this class.
		/// </summary>
		protected BluetoothCrashResolver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
