/*
 * Exposes three Java classes from the AltBeacon library to C# through JNI, and tells the runtime
 * which managed type stands for each Java class name in the library's packages. Each wrapper finds
 * its Java class once and caches method and field IDs in static fields on first use. After that it
 * forwards each call through JNIEnv, converting strings and byte arrays between the two runtimes.
 * EddystoneTelemetryAccessor also takes calls coming back from Java through handler delegates, so
 * a managed subclass can override its two instance methods. __TypeRegistrations pairs package
 * prefixes with lookup functions, and each function builds its package's name table only when
 * first asked.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Utils
{
    /// <summary>
    /// DoNotGenerateAcw tells the Android build not to emit a Java callable wrapper for this type,
    /// because the Java class already exists in the library and this type only wraps it.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute ("org/altbeacon/beacon/utils/EddystoneTelemetryAccessor", DoNotGenerateAcw=true)]
    public class EddystoneTelemetryAccessor : global::Java.Lang.Object 
    {
        /// <summary>
        /// Holds the Java class reference that FindClass fills in on first access and is zero until
        /// then; new hides the base Object member of the same name, so this class gets its own
        /// cached handle.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get {
                // FindClass returns the cached handle once java_class_handle is set, so the class
                // lookup by name happens only once.
                return JNIEnv.FindClass ("org/altbeacon/beacon/utils/EddystoneTelemetryAccessor", ref java_class_handle);
            }
        }

        /// <summary>
        /// The base Object uses ThresholdClass and ThresholdType to tell whether an instance is
        /// exactly this binding type or a subclass; the instance methods below compare GetType()
        /// with ThresholdType to choose between virtual and nonvirtual Java calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (EddystoneTelemetryAccessor); }
        }

        /// <summary>
        /// Wraps a Java object that already exists, such as one passed to the n_ callbacks and
        /// turned into a wrapper by GetObject; transfer says whether this wrapper takes ownership
        /// of the JNI reference.
        /// </summary>
        protected EddystoneTelemetryAccessor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Cached ID of the Java no-argument constructor, looked up on the first exact-type
        /// construction.
        /// </summary>
        static IntPtr id_ctor;
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public EddystoneTelemetryAccessor ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java instance is already attached to this wrapper, so no
            // second Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // For a managed subclass, the Java instance is created from the subclass's own
                // Java peer, found from GetType(), so that Java sees the subclass and can dispatch
                // overridden methods back into managed code.
                if (GetType () != typeof (EddystoneTelemetryAccessor)) {
                    SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                // Exact type: cache the constructor ID, then create an instance of the bound Java
                // class.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // TransferLocalRef hands the new local reference to SetHandle, which takes
                // ownership of it for the wrapper's lifetime.
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }


        /// <summary>
        /// Delegate for Java-to-managed calls of getBase64EncodedTelemetry, created once and kept
        /// in a static field so it stays reachable while Java may call it.
        /// </summary>
        static Delegate cb_getBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_;
#pragma warning disable 0169
        /// <summary>
        /// Named as the third argument of the Register attribute on GetBase64EncodedTelemetry; the
        /// runtime calls it to get the native entry point when a managed subclass overrides that
        /// method.
        /// </summary>
        static Delegate GetGetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_Handler ()
        {
            if (cb_getBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_ == null)
                cb_getBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_);
            return cb_getBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_;
        }

        /// <summary>
        /// Entry point that Java invokes. The JNI environment, the Java this and the Beacon
        /// argument arrive as raw handles, and the returned IntPtr is a new Java string.
        /// </summary>
        static IntPtr n_GetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // DoNotTransfer because these references belong to the Java caller; the managed
            // wrappers only borrow them for the length of the call.
            var __this = global::Java.Lang.Object.GetObject<Org.Altbeacon.Beacon.Utils.EddystoneTelemetryAccessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Beacon> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Virtual call, so a subclass override runs and its string is what Java receives.
            string __ret = __this.GetBase64EncodedTelemetry (p0);
            // Converts the managed result into a new Java string reference, which becomes the
            // return value of the Java method.
            return JNIEnv.NewString (__ret);
        }
#pragma warning restore 0169

        static IntPtr id_getBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_;
        [global::Android.Runtime.Register ("getBase64EncodedTelemetry", "(Lorg/altbeacon/beacon/Beacon;)Ljava/lang/String;", "GetGetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_Handler")]
        public unsafe virtual string GetBase64EncodedTelemetry (AltBeaconOrg.BoundBeacon.Beacon p0)
        {
            // Method ID cached on the first call, so later calls skip the lookup.
            if (id_getBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_ == IntPtr.Zero)
                id_getBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_ = JNIEnv.GetMethodID (class_ref, "getBase64EncodedTelemetry", "(Lorg/altbeacon/beacon/Beacon;)Ljava/lang/String;");
            // One JValue on the stack carries the Beacon's Java handle as the single argument.
            var __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            string __ret;
            // Exact type: a normal virtual Java call. A managed subclass instead makes a
            // nonvirtual call to this class's Java implementation, so calling base from an
            // override reaches the Java code rather than dispatching back into the override again.
            if (GetType () == ThresholdType) {
                // GetString turns the returned Java string into a managed one and, with
                // TransferLocalRef, releases the local reference afterwards.
                __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_, __args), JniHandleOwnership.TransferLocalRef);
            } else {
                // Here the method ID is looked up on ThresholdClass on every call rather than
                // taken from the static cache.
                __ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBase64EncodedTelemetry", "(Lorg/altbeacon/beacon/Beacon;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
            }
            return __ret;
        }

        /// <summary>
        /// Same delegate caching as for the telemetry string, here for getTelemetryBytes.
        /// </summary>
        static Delegate cb_getTelemetryBytes_Lorg_altbeacon_beacon_Beacon_;
#pragma warning disable 0169
        static Delegate GetGetTelemetryBytes_Lorg_altbeacon_beacon_Beacon_Handler ()
        {
            if (cb_getTelemetryBytes_Lorg_altbeacon_beacon_Beacon_ == null)
                cb_getTelemetryBytes_Lorg_altbeacon_beacon_Beacon_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTelemetryBytes_Lorg_altbeacon_beacon_Beacon_);
            return cb_getTelemetryBytes_Lorg_altbeacon_beacon_Beacon_;
        }

        /// <summary>
        /// Java entry point for getTelemetryBytes: it borrows the this and Beacon handles, runs the
        /// possibly overridden managed method and hands back a Java array.
        /// </summary>
        static IntPtr n_GetTelemetryBytes_Lorg_altbeacon_beacon_Beacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Org.Altbeacon.Beacon.Utils.EddystoneTelemetryAccessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Beacon> (native_p0, JniHandleOwnership.DoNotTransfer);
            byte[] __ret = __this.GetTelemetryBytes (p0);
            // NewArray copies the managed bytes into a new Java byte[], which Java receives as the
            // method's return value.
            return JNIEnv.NewArray (__ret);
        }
#pragma warning restore 0169

        static IntPtr id_getTelemetryBytes_Lorg_altbeacon_beacon_Beacon_;
        [global::Android.Runtime.Register ("getTelemetryBytes", "(Lorg/altbeacon/beacon/Beacon;)[B", "GetGetTelemetryBytes_Lorg_altbeacon_beacon_Beacon_Handler")]
        public unsafe virtual byte[] GetTelemetryBytes (AltBeaconOrg.BoundBeacon.Beacon p0)
        {
            // Method ID cached on the first call.
            if (id_getTelemetryBytes_Lorg_altbeacon_beacon_Beacon_ == IntPtr.Zero)
                id_getTelemetryBytes_Lorg_altbeacon_beacon_Beacon_ = JNIEnv.GetMethodID (class_ref, "getTelemetryBytes", "(Lorg/altbeacon/beacon/Beacon;)[B");
            var __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            byte[] __ret;
            // Same split between exact type and subclass as in GetBase64EncodedTelemetry.
            if (GetType () == ThresholdType) {
                // GetArray copies the Java byte[] into a new managed byte[] and frees the Java
                // array's local reference, so the caller owns an independent copy.
                __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getTelemetryBytes_Lorg_altbeacon_beacon_Beacon_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
            } else {
                __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTelemetryBytes", "(Lorg/altbeacon/beacon/Beacon;)[B"), __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
            }
            return __ret;
        }
    }

    /// <summary>
    /// Wraps a Java class whose two static methods turn a URL string into bytes and back; the
    /// public constructor exists, but neither conversion needs an instance.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute ("org/altbeacon/beacon/utils/UrlBeaconUrlCompressor", DoNotGenerateAcw=true)]
    public class UrlBeaconUrlCompressor : global::Java.Lang.Object 
    {
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("org/altbeacon/beacon/utils/UrlBeaconUrlCompressor", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (UrlBeaconUrlCompressor); }
        }

        /// <summary>
        /// Wraps an existing Java object, taking ownership of the reference as transfer says.
        /// </summary>
        protected UrlBeaconUrlCompressor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Constructor ID cached on the first exact-type construction.
        /// </summary>
        static IntPtr id_ctor;
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public UrlBeaconUrlCompressor ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An already attached Java instance is kept rather than replaced.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // Subclass path: the instance is created from the subclass's Java peer, so Java
                // sees the managed subclass.
                if (GetType () != typeof (UrlBeaconUrlCompressor)) {
                    SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        static IntPtr id_compress_Ljava_lang_String_;
        /// <summary>
        /// The empty connector means Java has no way to call back into managed code for this static
        /// method; it is only called from C#.
        /// </summary>
        [global::Android.Runtime.Register ("compress", "(Ljava/lang/String;)[B", "")]
        public unsafe static byte[] Compress (string p0)
        {
            // Static method ID cached on the first call.
            if (id_compress_Ljava_lang_String_ == IntPtr.Zero)
                id_compress_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "compress", "(Ljava/lang/String;)[B");
            // NewString creates a local reference to a Java copy of p0; the finally block deletes
            // it whether or not the Java call throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // Called on the class reference, so no instance handle is involved.
                var __rm = JNIEnv.CallStaticObjectMethod  (class_ref, id_compress_Ljava_lang_String_, __args);
                // The Java byte[] result is copied into a new managed array and its local
                // reference is released.
                return (byte[]) JNIEnv.GetArray (__rm, JniHandleOwnership.TransferLocalRef, typeof (byte));
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_uncompress_arrayB;
        [global::Android.Runtime.Register ("uncompress", "([B)Ljava/lang/String;", "")]
        public unsafe static string Uncompress (byte[] p0)
        {
            if (id_uncompress_arrayB == IntPtr.Zero)
                id_uncompress_arrayB = JNIEnv.GetStaticMethodID (class_ref, "uncompress", "([B)Ljava/lang/String;");
            // NewArray copies p0 into a new Java byte[] for the call.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            try {
                var __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                var __rm = JNIEnv.CallStaticObjectMethod  (class_ref, id_uncompress_arrayB, __args);
                // The Java string result becomes a managed string, and its local reference is
                // dropped.
                return JNIEnv.GetString (__rm, JniHandleOwnership.TransferLocalRef);
            } finally {
                // When p0 is given, the contents of the Java array are copied back into p0 before
                // the Java array's local reference is deleted, so any change Java made to the
                // bytes shows up in the caller's array.
                if (p0 != null) {
                    JNIEnv.CopyArray (native_p0, p0);
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }
        }

        /// <summary>
        /// Binds the nested Java class UrlBeaconUrlCompressor$TLDMapEntry, which has a string field
        /// tld and a byte field encodedByte; the properties read and write those Java fields
        /// directly.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("org/altbeacon/beacon/utils/UrlBeaconUrlCompressor$TLDMapEntry", DoNotGenerateAcw=true)]
        public class TLDMapEntry : global::Java.Lang.Object 
        {
            /// <summary>
            /// Field ID cached on the first get or set of EncodedByte.
            /// </summary>
            static IntPtr encodedByte_jfieldId;

            /// <summary>
            /// sbyte because the Java field type B is a signed 8-bit value; for example, a stored
            /// bit pattern of 0x80 reads back as -128.
            /// </summary>
            [global::Android.Runtime.Register ("encodedByte")]
            public sbyte EncodedByte {
                get {
                    if (encodedByte_jfieldId == IntPtr.Zero)
                        encodedByte_jfieldId = JNIEnv.GetFieldID (class_ref, "encodedByte", "B");
                    // Reads straight from the Java object's field, so there is no managed copy to
                    // keep in sync.
                    return JNIEnv.GetByteField (Handle, encodedByte_jfieldId);
                }
                set {
                    if (encodedByte_jfieldId == IntPtr.Zero)
                        encodedByte_jfieldId = JNIEnv.GetFieldID (class_ref, "encodedByte", "B");
                    // Writes the value directly into the Java field of this instance.
                    JNIEnv.SetField (Handle, encodedByte_jfieldId, value);
                }
            }

            /// <summary>
            /// Field ID cached on the first get or set of Tld.
            /// </summary>
            static IntPtr tld_jfieldId;

            [global::Android.Runtime.Register ("tld")]
            public string Tld {
                get {
                    if (tld_jfieldId == IntPtr.Zero)
                        tld_jfieldId = JNIEnv.GetFieldID (class_ref, "tld", "Ljava/lang/String;");
                    // GetObjectField yields a local reference, which GetString releases after
                    // converting it to a managed string.
                    return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, tld_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (tld_jfieldId == IntPtr.Zero)
                        tld_jfieldId = JNIEnv.GetFieldID (class_ref, "tld", "Ljava/lang/String;");
                    // The Java string's local reference is deleted after SetField; the field holds
                    // its own reference to the string, so the stored value remains.
                    IntPtr native_value = JNIEnv.NewString (value);
                    try {
                        JNIEnv.SetField (Handle, tld_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }
            /// <summary>
            /// Cached class handle for the nested Java class, kept apart from the outer class's
            /// handle; new hides the base Object member of the same name.
            /// </summary>
            internal static new IntPtr java_class_handle;
            internal static new IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("org/altbeacon/beacon/utils/UrlBeaconUrlCompressor$TLDMapEntry", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (TLDMapEntry); }
            }

            /// <summary>
            /// Wraps an existing Java TLDMapEntry, taking ownership of the reference as transfer
            /// says.
            /// </summary>
            protected TLDMapEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// ID of the Java constructor taking a String and a byte, cached on the first
            /// exact-type construction.
            /// </summary>
            static IntPtr id_ctor_Ljava_lang_String_B;
            [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;B)V", "")]
            public unsafe TLDMapEntry (string p0, sbyte p1)
                : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // An already attached Java instance is kept, and the arguments are not converted.
                if (Handle != IntPtr.Zero)
                    return;

                // The Java string for p0 is made before either branch so that both creation paths
                // pass the same two arguments; the finally block deletes its local reference once
                // construction has finished or failed.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    var __args = stackalloc JValue [2];
                    __args [0] = new JValue (native_p0);
                    __args [1] = new JValue (p1);
                    // Subclass path: the instance is created from the subclass's Java peer, using
                    // the same signature and arguments.
                    if (GetType () != typeof (TLDMapEntry)) {
                        SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;B)V", __args), JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;B)V", __args);
                        return;
                    }
                    if (id_ctor_Ljava_lang_String_B == IntPtr.Zero)
                        id_ctor_Ljava_lang_String_B = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;B)V");
                    // Exact type: the Java constructor is run with the cached ID, and the wrapper
                    // takes ownership of the new local reference.
                    SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_B, __args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_B, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

        }
    }
}

namespace Java.Interop
{
	/// <summary>
	/// Lets the runtime resolve a Java class name from the AltBeacon packages to the managed type
	/// that wraps it, one lookup function per package.
	/// </summary>
	class __TypeRegistrations
	{

		/// <summary>
		/// Each package table starts as null and is built on the first lookup in that package;
		/// every entry is written as javaName:managedName.
		/// </summary>
		static string[] package_org_altbeacon_beacon_mappings;

		static string[] package_org_altbeacon_beacon_client_mappings;

		static string[] package_org_altbeacon_beacon_distance_mappings;

		static string[] package_org_altbeacon_beacon_logging_mappings;

		static string[] package_org_altbeacon_beacon_powersave_mappings;

		static string[] package_org_altbeacon_beacon_service_mappings;

		static string[] package_org_altbeacon_beacon_service_scanner_mappings;

		static string[] package_org_altbeacon_beacon_simulator_mappings;

		static string[] package_org_altbeacon_beacon_startup_mappings;

		static string[] package_org_altbeacon_bluetooth_mappings;

		public static void RegisterPackages ()
		{
			// The two arrays are parallel: the lookup function at index i serves the package
			// prefix at index i. For example, the sixth prefix, org/altbeacon/beacon/service,
			// pairs with lookup_org_altbeacon_beacon_service_package. Adding, removing or
			// reordering a package means changing both arrays together.
			TypeManager.RegisterPackages (
					new string [] {
						"org/altbeacon/beacon",
						"org/altbeacon/beacon/client",
						"org/altbeacon/beacon/distance",
						"org/altbeacon/beacon/logging",
						"org/altbeacon/beacon/powersave",
						"org/altbeacon/beacon/service",
						"org/altbeacon/beacon/service/scanner",
						"org/altbeacon/beacon/simulator",
						"org/altbeacon/beacon/startup",
						"org/altbeacon/bluetooth"
					},
					new Converter<string, Type>[] {
						lookup_org_altbeacon_beacon_package,
						lookup_org_altbeacon_beacon_client_package,
						lookup_org_altbeacon_beacon_distance_package,
						lookup_org_altbeacon_beacon_logging_package,
						lookup_org_altbeacon_beacon_powersave_package,
						lookup_org_altbeacon_beacon_service_package,
						lookup_org_altbeacon_beacon_service_scanner_package,
						lookup_org_altbeacon_beacon_simulator_package,
						lookup_org_altbeacon_beacon_startup_package,
						lookup_org_altbeacon_bluetooth_package,
					});
		}


		/// <summary>
		/// Shared by every package lookup: it finds the managed type name for the Java name in the
		/// package table, then loads that type.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);

			// The Java name has no entry in this table, so null is returned and this package
			// supplies no managed type.
			if (managedType == null) {
				return null;
			}
			// Type.GetType returns null when the name cannot be resolved, so an entry whose type
			// cannot be loaded also yields null.
			return Type.GetType (managedType);
		}

		/// <summary>
		/// Resolves names in the root package. For example, org/altbeacon/beacon/Region maps to
		/// AltBeaconOrg.BoundBeacon.Region, and nested Java classes written with $ map to managed
		/// names written with /, as Beacon$Builder maps to Beacon/Builder.
		/// </summary>
		static Type lookup_org_altbeacon_beacon_package (string klass)
		{
			// Builds the table on the first call; later calls reuse the same array.
			if (package_org_altbeacon_beacon_mappings == null) {
				package_org_altbeacon_beacon_mappings =  new string[] {
					"org/altbeacon/beacon/AltBeacon:AltBeaconOrg.BoundBeacon.AltBeacon",
					"org/altbeacon/beacon/AltBeacon$Builder:AltBeaconOrg.BoundBeacon.AltBeacon/Builder",
					"org/altbeacon/beacon/AltBeaconParser:AltBeaconOrg.BoundBeacon.AltBeaconParser",
					"org/altbeacon/beacon/Beacon:AltBeaconOrg.BoundBeacon.Beacon",
					"org/altbeacon/beacon/Beacon$Builder:AltBeaconOrg.BoundBeacon.Beacon/Builder",
					"org/altbeacon/beacon/BeaconIntentProcessor:AltBeaconOrg.BoundBeacon.BeaconIntentProcessor",
					"org/altbeacon/beacon/BeaconManager:AltBeaconOrg.BoundBeacon.BeaconManager",
					"org/altbeacon/beacon/BeaconManager$BeaconServiceConnection:AltBeaconOrg.BoundBeacon.BeaconManager/BeaconServiceConnection",
					"org/altbeacon/beacon/BeaconManager$ConsumerInfo:AltBeaconOrg.BoundBeacon.BeaconManager/ConsumerInfo",
					"org/altbeacon/beacon/BeaconManager$ServiceNotDeclaredException:AltBeaconOrg.BoundBeacon.BeaconManager/ServiceNotDeclaredException",
					"org/altbeacon/beacon/BeaconParser:AltBeaconOrg.BoundBeacon.BeaconParser",
					"org/altbeacon/beacon/BeaconParser$BeaconLayoutException:AltBeaconOrg.BoundBeacon.BeaconParser/BeaconLayoutException",
					"org/altbeacon/beacon/BeaconTransmitter:AltBeaconOrg.BoundBeacon.BeaconTransmitter",
					"org/altbeacon/beacon/BleNotAvailableException:AltBeaconOrg.BoundBeacon.BleNotAvailableException",
					"org/altbeacon/beacon/BuildConfig:AltBeaconOrg.BoundBeacon.BuildConfig",
					"org/altbeacon/beacon/Identifier:AltBeaconOrg.BoundBeacon.Identifier",
					"org/altbeacon/beacon/Region:AltBeaconOrg.BoundBeacon.Region",
				};
			}
			// A name in this package that is missing from the table comes back from Lookup as
			// null.
			return Lookup (package_org_altbeacon_beacon_mappings, klass);
		}

		/// <summary>
		/// Same build-on-first-use pattern for the client package, with two entries.
		/// </summary>
		static Type lookup_org_altbeacon_beacon_client_package (string klass)
		{
			if (package_org_altbeacon_beacon_client_mappings == null) {
				package_org_altbeacon_beacon_client_mappings =  new string[] {
					"org/altbeacon/beacon/client/DataProviderException:AltBeaconOrg.BoundBeacon.Client.DataProviderException",
					"org/altbeacon/beacon/client/NullBeaconDataFactory:AltBeaconOrg.BoundBeacon.Client.NullBeaconDataFactory",
				};
			}
			return Lookup (package_org_altbeacon_beacon_client_mappings, klass);
		}

		/// <summary>
		/// Distance package table, with five entries.
		/// </summary>
		static Type lookup_org_altbeacon_beacon_distance_package (string klass)
		{
			if (package_org_altbeacon_beacon_distance_mappings == null) {
				package_org_altbeacon_beacon_distance_mappings =  new string[] {
					"org/altbeacon/beacon/distance/AndroidModel:AltBeaconOrg.BoundBeacon.Distance.AndroidModel",
					"org/altbeacon/beacon/distance/CurveFittedDistanceCalculator:AltBeaconOrg.BoundBeacon.Distance.CurveFittedDistanceCalculator",
					"org/altbeacon/beacon/distance/DistanceConfigFetcher:AltBeaconOrg.BoundBeacon.Distance.DistanceConfigFetcher",
					"org/altbeacon/beacon/distance/ModelSpecificDistanceCalculator:AltBeaconOrg.BoundBeacon.Distance.ModelSpecificDistanceCalculator",
					"org/altbeacon/beacon/distance/ModelSpecificDistanceUpdater:AltBeaconOrg.BoundBeacon.Distance.ModelSpecificDistanceUpdater",
				};
			}
			return Lookup (package_org_altbeacon_beacon_distance_mappings, klass);
		}

		/// <summary>
		/// Logging package table, with two entries.
		/// </summary>
		static Type lookup_org_altbeacon_beacon_logging_package (string klass)
		{
			if (package_org_altbeacon_beacon_logging_mappings == null) {
				package_org_altbeacon_beacon_logging_mappings =  new string[] {
					"org/altbeacon/beacon/logging/Loggers:AltBeaconOrg.BoundBeacon.Logging.Loggers",
					"org/altbeacon/beacon/logging/LogManager:AltBeaconOrg.BoundBeacon.Logging.LogManager",
				};
			}
			return Lookup (package_org_altbeacon_beacon_logging_mappings, klass);
		}

		/// <summary>
		/// Powersave package table, with a single entry.
		/// </summary>
		static Type lookup_org_altbeacon_beacon_powersave_package (string klass)
		{
			if (package_org_altbeacon_beacon_powersave_mappings == null) {
				package_org_altbeacon_beacon_powersave_mappings =  new string[] {
					"org/altbeacon/beacon/powersave/BackgroundPowerSaver:AltBeaconOrg.BoundBeacon.Powersave.BackgroundPowerSaver",
				};
			}
			return Lookup (package_org_altbeacon_beacon_powersave_mappings, klass);
		}

		/// <summary>
		/// Every nested class here, such as BeaconService$ScanData, is its own entry, so a nested
		/// class missing from this list resolves to null even when its outer class is listed.
		/// </summary>
		static Type lookup_org_altbeacon_beacon_service_package (string klass)
		{
			if (package_org_altbeacon_beacon_service_mappings == null) {
				package_org_altbeacon_beacon_service_mappings =  new string[] {
					"org/altbeacon/beacon/service/ArmaRssiFilter:AltBeaconOrg.BoundBeacon.Service.ArmaRssiFilter",
					"org/altbeacon/beacon/service/BeaconService:AltBeaconOrg.BoundBeacon.Service.BeaconService",
					"org/altbeacon/beacon/service/BeaconService$BeaconBinder:AltBeaconOrg.BoundBeacon.Service.BeaconService/BeaconBinder",
					"org/altbeacon/beacon/service/BeaconService$IncomingHandler:AltBeaconOrg.BoundBeacon.Service.BeaconService/IncomingHandler",
					"org/altbeacon/beacon/service/BeaconService$ScanData:AltBeaconOrg.BoundBeacon.Service.BeaconService/ScanData",
					"org/altbeacon/beacon/service/BeaconService$ScanProcessor:AltBeaconOrg.BoundBeacon.Service.BeaconService/ScanProcessor",
					"org/altbeacon/beacon/service/Callback:AltBeaconOrg.BoundBeacon.Service.Callback",
					"org/altbeacon/beacon/service/DetectionTracker:AltBeaconOrg.BoundBeacon.Service.DetectionTracker",
					"org/altbeacon/beacon/service/ExtraDataBeaconTracker:AltBeaconOrg.BoundBeacon.Service.ExtraDataBeaconTracker",
					"org/altbeacon/beacon/service/MonitoringData:AltBeaconOrg.BoundBeacon.Service.MonitoringData",
					"org/altbeacon/beacon/service/MonitoringStatus:AltBeaconOrg.BoundBeacon.Service.MonitoringStatus",
					"org/altbeacon/beacon/service/RangedBeacon:AltBeaconOrg.BoundBeacon.Service.RangedBeacon",
					"org/altbeacon/beacon/service/RangeState:AltBeaconOrg.BoundBeacon.Service.RangeState",
					"org/altbeacon/beacon/service/RangingData:AltBeaconOrg.BoundBeacon.Service.RangingData",
					"org/altbeacon/beacon/service/RegionMonitoringState:AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState",
					"org/altbeacon/beacon/service/RunningAverageRssiFilter:AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter",
					"org/altbeacon/beacon/service/RunningAverageRssiFilter$Measurement:AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter/Measurement",
					"org/altbeacon/beacon/service/StartRMData:AltBeaconOrg.BoundBeacon.Service.StartRMData",
					"org/altbeacon/beacon/service/Stats:AltBeaconOrg.BoundBeacon.Service.Stats",
					"org/altbeacon/beacon/service/Stats$Sample:AltBeaconOrg.BoundBeacon.Service.Stats/Sample",
				};
			}
			return Lookup (package_org_altbeacon_beacon_service_mappings, klass);
		}

		/// <summary>
		/// Scanner package table, with five entries, including the nested
		/// ScanFilterUtils$ScanFilterData.
		/// </summary>
		static Type lookup_org_altbeacon_beacon_service_scanner_package (string klass)
		{
			if (package_org_altbeacon_beacon_service_scanner_mappings == null) {
				package_org_altbeacon_beacon_service_scanner_mappings =  new string[] {
					"org/altbeacon/beacon/service/scanner/CycledLeScanner:AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner",
					"org/altbeacon/beacon/service/scanner/CycledLeScannerForJellyBeanMr2:AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForJellyBeanMr2",
					"org/altbeacon/beacon/service/scanner/CycledLeScannerForLollipop:AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForLollipop",
					"org/altbeacon/beacon/service/scanner/ScanFilterUtils:AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils",
					"org/altbeacon/beacon/service/scanner/ScanFilterUtils$ScanFilterData:AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils/ScanFilterData",
				};
			}
			return Lookup (package_org_altbeacon_beacon_service_scanner_mappings, klass);
		}

		/// <summary>
		/// Simulator package table, with a single entry.
		/// </summary>
		static Type lookup_org_altbeacon_beacon_simulator_package (string klass)
		{
			if (package_org_altbeacon_beacon_simulator_mappings == null) {
				package_org_altbeacon_beacon_simulator_mappings =  new string[] {
					"org/altbeacon/beacon/simulator/StaticBeaconSimulator:AltBeaconOrg.BoundBeacon.Simulator.StaticBeaconSimulator",
				};
			}
			return Lookup (package_org_altbeacon_beacon_simulator_mappings, klass);
		}

		/// <summary>
		/// Startup package table, with three entries.
		/// </summary>
		static Type lookup_org_altbeacon_beacon_startup_package (string klass)
		{
			if (package_org_altbeacon_beacon_startup_mappings == null) {
				package_org_altbeacon_beacon_startup_mappings =  new string[] {
					"org/altbeacon/beacon/startup/RegionBootstrap:AltBeaconOrg.BoundBeacon.Startup.RegionBootstrap",
					"org/altbeacon/beacon/startup/RegionBootstrap$InternalBeaconConsumer:AltBeaconOrg.BoundBeacon.Startup.RegionBootstrap/InternalBeaconConsumer",
					"org/altbeacon/beacon/startup/StartupBroadcastReceiver:AltBeaconOrg.BoundBeacon.Startup.StartupBroadcastReceiver",
				};
			}
			return Lookup (package_org_altbeacon_beacon_startup_mappings, klass);
		}

		/// <summary>
		/// Unlike the other packages, these classes map into AltBeaconOrg.Bluetooth rather than
		/// AltBeaconOrg.BoundBeacon.
		/// </summary>
		static Type lookup_org_altbeacon_bluetooth_package (string klass)
		{
			if (package_org_altbeacon_bluetooth_mappings == null) {
				package_org_altbeacon_bluetooth_mappings =  new string[] {
					"org/altbeacon/bluetooth/BleAdvertisement:AltBeaconOrg.Bluetooth.BleAdvertisement",
					"org/altbeacon/bluetooth/BluetoothCrashResolver:AltBeaconOrg.Bluetooth.BluetoothCrashResolver",
					"org/altbeacon/bluetooth/Pdu:AltBeaconOrg.Bluetooth.Pdu",
				};
			}
			return Lookup (package_org_altbeacon_bluetooth_mappings, klass);
		}
	}
}
