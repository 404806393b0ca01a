/*
 * Lets .NET code create and drive Java org/altbeacon/beacon/BeaconParser objects through JNI:
 * reading and writing their protected fields, constructing instances and calling their methods.
 * Each member looks up its JNI field, method or class ID the first time it is used and keeps it in
 * a static IntPtr. Arguments become JNI local references or JValues, results become managed
 * wrappers, strings or arrays, and temporary references are deleted in finally blocks. Instance
 * calls use a virtual JNI call when the object is exactly this wrapper and a nonvirtual call on
 * the Java class otherwise. Paired static handler and n_ methods let Java call back into managed
 * subclass overrides.
 */
using System;
using Android.Runtime;
using Android.OS;
using Java.Interop;
using System.Collections.Generic;
using System.Collections;
using Android.Bluetooth;

namespace AltBeaconOrg.BoundBeacon
{
    // Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']"
    [global::Android.Runtime.Register("org/altbeacon/beacon/BeaconParser", DoNotGenerateAcw = true)]
    public class BeaconParser : global::Java.Lang.Object
    {

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='ALTBEACON_LAYOUT']"
        [Register("ALTBEACON_LAYOUT")]
        public const string AltbeaconLayout = "m:2-3=beac,i:4-19,i:20-21,i:22-23,p:24-24,d:25-25";

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='EDDYSTONE_TLM_LAYOUT']"
        [Register("EDDYSTONE_TLM_LAYOUT")]
        public const string EddystoneTlmLayout = "x,s:0-1=feaa,m:2-2=20,d:3-3,d:4-5,d:6-7,d:8-11,d:12-15";

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='EDDYSTONE_UID_LAYOUT']"
        [Register("EDDYSTONE_UID_LAYOUT")]
        public const string EddystoneUidLayout = "s:0-1=feaa,m:2-2=00,p:3-3:-41,i:4-13,i:14-19";

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='EDDYSTONE_URL_LAYOUT']"
        [Register("EDDYSTONE_URL_LAYOUT")]
        public const string EddystoneUrlLayout = "s:0-1=feaa,m:2-2=10,p:3-3:-41,i:4-21v";

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='URI_BEACON_LAYOUT']"
        [Register("URI_BEACON_LAYOUT")]
        public const string UriBeaconLayout = "s:0-1=fed8,m:2-2=00,p:3-3:-41,i:4-21v";

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='extraParsers']"
        [Register("extraParsers")]
        protected IList ExtraParsers
        {
            // Each read fetches the current Java field value again; nothing is cached on the
            // managed side except the field ID.
            get
            {
                // JNI field IDs stay valid while the class is loaded, so the ID is resolved on
                // first access and shared by all instances. IntPtr.Zero marks it as not yet
                // resolved. The name and the signature "Ljava/util/List;" must match the Java
                // field exactly or the lookup fails.
                if (extraParsers_jfieldId == IntPtr.Zero)
                    extraParsers_jfieldId = JNIEnv.GetFieldID(class_ref, "extraParsers", "Ljava/util/List;");
                // GetObjectField returns a new local reference. TransferLocalRef hands it to the
                // returned JavaList so the wrapper releases it. The result is a non-generic IList,
                // so its elements come back as plain objects, not typed parsers.
                return global::Android.Runtime.JavaList.FromJniHandle(JNIEnv.GetObjectField(Handle, extraParsers_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            // The setter resolves the same shared field ID as the getter, so whichever runs first
            // fills the cache for both.
            set
            {
                if (extraParsers_jfieldId == IntPtr.Zero)
                    extraParsers_jfieldId = JNIEnv.GetFieldID(class_ref, "extraParsers", "Ljava/util/List;");
                // Converts the managed list into a Java list local reference. That reference is
                // needed only until SetField stores it, because the Java field then holds its own
                // reference to the object.
                IntPtr local_value = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
                try
                {
                    // Handle is this wrapper's Java instance; the write goes straight into the
                    // Java object's field and bypasses any Java setter.
                    JNIEnv.SetField(Handle, extraParsers_jfieldId, local_value);
                }
                finally
                {
                    // Deleting in finally frees the local reference even if SetField throws.
                    // Without it, repeated writes from a long-lived native frame would fill the
                    // JNI local reference table.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Shared by all BeaconParser wrappers; stays zero until the first get or set of
        /// ExtraParsers resolves it.
        /// </summary>
        static IntPtr extraParsers_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mAllowPduOverflow']"
        [Register("mAllowPduOverflow")]
        protected Java.Lang.Boolean MAllowPduOverflow
        {
            // The Java field is a boxed java.lang.Boolean, not a primitive boolean, so it is read
            // as an object field and wrapped rather than read with a boolean field call.
            get
            {
                // The signature "Ljava/lang/Boolean;" selects the boxed field type; a primitive
                // signature would not match this field.
                if (mAllowPduOverflow_jfieldId == IntPtr.Zero)
                    mAllowPduOverflow_jfieldId = JNIEnv.GetFieldID(class_ref, "mAllowPduOverflow", "Ljava/lang/Boolean;");
                // GetObject wraps the local reference from GetObjectField as a Java.Lang.Boolean
                // and, through TransferLocalRef, takes over releasing it. BooleanValue() on the
                // result gives the bool.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(JNIEnv.GetObjectField(Handle, mAllowPduOverflow_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mAllowPduOverflow_jfieldId == IntPtr.Zero)
                    mAllowPduOverflow_jfieldId = JNIEnv.GetFieldID(class_ref, "mAllowPduOverflow", "Ljava/lang/Boolean;");
                // ToLocalJniHandle makes a new local reference to the Java object behind value, so
                // the caller's wrapper keeps its own reference untouched.
                IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mAllowPduOverflow_jfieldId, local_value);
                }
                finally
                {
                    // Only the temporary local reference is deleted here; the Java field keeps its
                    // own reference to the Boolean.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached field ID for mAllowPduOverflow, shared across instances and filled on first
        /// access.
        /// </summary>
        static IntPtr mAllowPduOverflow_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mDBmCorrection']"
        [Register("mDBmCorrection")]
        protected Java.Lang.Integer MDBmCorrection
        {
            // Reads the boxed Integer held by the Java object at the moment of the call.
            get
            {
                // Same lazy lookup as the other field accessors; the signature
                // "Ljava/lang/Integer;" must agree with the boxed field type.
                if (mDBmCorrection_jfieldId == IntPtr.Zero)
                    mDBmCorrection_jfieldId = JNIEnv.GetFieldID(class_ref, "mDBmCorrection", "Ljava/lang/Integer;");
                // The result is a Java.Lang.Integer wrapper that owns the local reference;
                // IntValue() yields the number.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(JNIEnv.GetObjectField(Handle, mDBmCorrection_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mDBmCorrection_jfieldId == IntPtr.Zero)
                    mDBmCorrection_jfieldId = JNIEnv.GetFieldID(class_ref, "mDBmCorrection", "Ljava/lang/Integer;");
                // Takes a Java.Lang.Integer, not an int, because the Java field holds a boxed
                // object reference.
                IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mDBmCorrection_jfieldId, local_value);
                }
                finally
                {
                    // Freed in finally so a failing SetField does not leak the temporary
                    // reference.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mDBmCorrection field.
        /// </summary>
        static IntPtr mDBmCorrection_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mDataEndOffsets']"
        [Register("mDataEndOffsets")]
        protected IList MDataEndOffsets
        {
            // Returns the Java list held in mDataEndOffsets wrapped as a non-generic IList;
            // elements arrive as Java objects and need unboxing.
            get
            {
                // Resolved once by whichever of the getter or setter runs first.
                if (mDataEndOffsets_jfieldId == IntPtr.Zero)
                    mDataEndOffsets_jfieldId = JNIEnv.GetFieldID(class_ref, "mDataEndOffsets", "Ljava/util/List;");
                return global::Android.Runtime.JavaList.FromJniHandle(JNIEnv.GetObjectField(Handle, mDataEndOffsets_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mDataEndOffsets_jfieldId == IntPtr.Zero)
                    mDataEndOffsets_jfieldId = JNIEnv.GetFieldID(class_ref, "mDataEndOffsets", "Ljava/util/List;");
                // The managed list is turned into a Java list reference before it can be stored in
                // the Java field.
                IntPtr local_value = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mDataEndOffsets_jfieldId, local_value);
                }
                finally
                {
                    // Released after the store; the field's own reference keeps the list alive on
                    // the Java side.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mDataEndOffsets field.
        /// </summary>
        static IntPtr mDataEndOffsets_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mDataLittleEndianFlags']"
        [Register("mDataLittleEndianFlags")]
        protected IList MDataLittleEndianFlags
        {
            // Same list-field pattern as MDataEndOffsets, reading mDataLittleEndianFlags.
            get
            {
                if (mDataLittleEndianFlags_jfieldId == IntPtr.Zero)
                    mDataLittleEndianFlags_jfieldId = JNIEnv.GetFieldID(class_ref, "mDataLittleEndianFlags", "Ljava/util/List;");
                // TransferLocalRef gives the JavaList ownership of the reference returned by
                // GetObjectField.
                return global::Android.Runtime.JavaList.FromJniHandle(JNIEnv.GetObjectField(Handle, mDataLittleEndianFlags_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mDataLittleEndianFlags_jfieldId == IntPtr.Zero)
                    mDataLittleEndianFlags_jfieldId = JNIEnv.GetFieldID(class_ref, "mDataLittleEndianFlags", "Ljava/util/List;");
                // Converts value into a Java list local reference for SetField.
                IntPtr local_value = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mDataLittleEndianFlags_jfieldId, local_value);
                }
                finally
                {
                    // Deleted in finally whether or not the store succeeds.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mDataLittleEndianFlags field.
        /// </summary>
        static IntPtr mDataLittleEndianFlags_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mDataStartOffsets']"
        [Register("mDataStartOffsets")]
        protected IList MDataStartOffsets
        {
            // Reads the list held in mDataStartOffsets through the same lazy field-ID pattern.
            get
            {
                if (mDataStartOffsets_jfieldId == IntPtr.Zero)
                    mDataStartOffsets_jfieldId = JNIEnv.GetFieldID(class_ref, "mDataStartOffsets", "Ljava/util/List;");
                // Wraps the Java list reference and takes ownership of it via TransferLocalRef.
                return global::Android.Runtime.JavaList.FromJniHandle(JNIEnv.GetObjectField(Handle, mDataStartOffsets_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mDataStartOffsets_jfieldId == IntPtr.Zero)
                    mDataStartOffsets_jfieldId = JNIEnv.GetFieldID(class_ref, "mDataStartOffsets", "Ljava/util/List;");
                // Builds the Java list reference that SetField stores.
                IntPtr local_value = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mDataStartOffsets_jfieldId, local_value);
                }
                finally
                {
                    // Frees the temporary reference after the store.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mDataStartOffsets field.
        /// </summary>
        static IntPtr mDataStartOffsets_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mExtraFrame']"
        [Register("mExtraFrame")]
        protected Java.Lang.Boolean MExtraFrame
        {
            // Boxed Boolean field read as an object field, like MAllowPduOverflow.
            get
            {
                if (mExtraFrame_jfieldId == IntPtr.Zero)
                    mExtraFrame_jfieldId = JNIEnv.GetFieldID(class_ref, "mExtraFrame", "Ljava/lang/Boolean;");
                // Wraps the returned reference as Java.Lang.Boolean; the wrapper releases the
                // local reference.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(JNIEnv.GetObjectField(Handle, mExtraFrame_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mExtraFrame_jfieldId == IntPtr.Zero)
                    mExtraFrame_jfieldId = JNIEnv.GetFieldID(class_ref, "mExtraFrame", "Ljava/lang/Boolean;");
                // New local reference to value's Java object, needed only for the SetField call.
                IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mExtraFrame_jfieldId, local_value);
                }
                finally
                {
                    // Deleted even if SetField throws.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mExtraFrame field.
        /// </summary>
        static IntPtr mExtraFrame_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mHardwareAssistManufacturers']"
        [Register("mHardwareAssistManufacturers")]
        protected IList<int> MHardwareAssistManufacturers
        {
            // The Java field is a primitive int array (signature "[I"), so it is wrapped as
            // JavaArray<int> and exposed as IList<int>.
            get
            {
                if (mHardwareAssistManufacturers_jfieldId == IntPtr.Zero)
                    mHardwareAssistManufacturers_jfieldId = JNIEnv.GetFieldID(class_ref, "mHardwareAssistManufacturers", "[I");
                // JavaArray<int>.FromJniHandle wraps the int[] reference and takes ownership of it
                // through TransferLocalRef.
                return global::Android.Runtime.JavaArray<int>.FromJniHandle(JNIEnv.GetObjectField(Handle, mHardwareAssistManufacturers_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mHardwareAssistManufacturers_jfieldId == IntPtr.Zero)
                    mHardwareAssistManufacturers_jfieldId = JNIEnv.GetFieldID(class_ref, "mHardwareAssistManufacturers", "[I");
                // Converts the managed int list into a Java int[] local reference before the
                // store.
                IntPtr local_value = global::Android.Runtime.JavaArray<int>.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mHardwareAssistManufacturers_jfieldId, local_value);
                }
                finally
                {
                    // Freed after the store; the Java field keeps its own reference to the array.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mHardwareAssistManufacturers field.
        /// </summary>
        static IntPtr mHardwareAssistManufacturers_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mIdentifier']"
        [Register("mIdentifier")]
        protected string MIdentifier
        {
            // Returns the Java string field as a .NET string.
            get
            {
                if (mIdentifier_jfieldId == IntPtr.Zero)
                    mIdentifier_jfieldId = JNIEnv.GetFieldID(class_ref, "mIdentifier", "Ljava/lang/String;");
                // GetString builds a .NET string from the Java string and, through
                // TransferLocalRef, deletes the local reference from GetObjectField.
                return JNIEnv.GetString(JNIEnv.GetObjectField(Handle, mIdentifier_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mIdentifier_jfieldId == IntPtr.Zero)
                    mIdentifier_jfieldId = JNIEnv.GetFieldID(class_ref, "mIdentifier", "Ljava/lang/String;");
                // NewString creates a Java string from value; it must be deleted once SetField has
                // stored it.
                IntPtr local_value = JNIEnv.NewString(value);
                try
                {
                    JNIEnv.SetField(Handle, mIdentifier_jfieldId, local_value);
                }
                finally
                {
                    // Releases the Java string local reference; the field keeps its own reference.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mIdentifier field.
        /// </summary>
        static IntPtr mIdentifier_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mIdentifierEndOffsets']"
        [Register("mIdentifierEndOffsets")]
        protected IList MIdentifierEndOffsets
        {
            // Reads the list in mIdentifierEndOffsets as a non-generic IList wrapper.
            get
            {
                if (mIdentifierEndOffsets_jfieldId == IntPtr.Zero)
                    mIdentifierEndOffsets_jfieldId = JNIEnv.GetFieldID(class_ref, "mIdentifierEndOffsets", "Ljava/util/List;");
                // Ownership of the local reference passes to the returned JavaList.
                return global::Android.Runtime.JavaList.FromJniHandle(JNIEnv.GetObjectField(Handle, mIdentifierEndOffsets_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mIdentifierEndOffsets_jfieldId == IntPtr.Zero)
                    mIdentifierEndOffsets_jfieldId = JNIEnv.GetFieldID(class_ref, "mIdentifierEndOffsets", "Ljava/util/List;");
                // The managed list becomes a Java list reference for the store.
                IntPtr local_value = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mIdentifierEndOffsets_jfieldId, local_value);
                }
                finally
                {
                    // Temporary reference released in finally.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mIdentifierEndOffsets field.
        /// </summary>
        static IntPtr mIdentifierEndOffsets_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mIdentifierLittleEndianFlags']"
        [Register("mIdentifierLittleEndianFlags")]
        protected IList MIdentifierLittleEndianFlags
        {
            // Same list-field pattern, reading mIdentifierLittleEndianFlags.
            get
            {
                if (mIdentifierLittleEndianFlags_jfieldId == IntPtr.Zero)
                    mIdentifierLittleEndianFlags_jfieldId = JNIEnv.GetFieldID(class_ref, "mIdentifierLittleEndianFlags", "Ljava/util/List;");
                // Wraps the list reference and takes ownership of it.
                return global::Android.Runtime.JavaList.FromJniHandle(JNIEnv.GetObjectField(Handle, mIdentifierLittleEndianFlags_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mIdentifierLittleEndianFlags_jfieldId == IntPtr.Zero)
                    mIdentifierLittleEndianFlags_jfieldId = JNIEnv.GetFieldID(class_ref, "mIdentifierLittleEndianFlags", "Ljava/util/List;");
                // Builds a Java list reference from value.
                IntPtr local_value = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mIdentifierLittleEndianFlags_jfieldId, local_value);
                }
                finally
                {
                    // Freed after SetField.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mIdentifierLittleEndianFlags field.
        /// </summary>
        static IntPtr mIdentifierLittleEndianFlags_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mIdentifierStartOffsets']"
        [Register("mIdentifierStartOffsets")]
        protected IList MIdentifierStartOffsets
        {
            // Reads the list in mIdentifierStartOffsets.
            get
            {
                if (mIdentifierStartOffsets_jfieldId == IntPtr.Zero)
                    mIdentifierStartOffsets_jfieldId = JNIEnv.GetFieldID(class_ref, "mIdentifierStartOffsets", "Ljava/util/List;");
                // TransferLocalRef lets the JavaList own and later free the local reference.
                return global::Android.Runtime.JavaList.FromJniHandle(JNIEnv.GetObjectField(Handle, mIdentifierStartOffsets_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mIdentifierStartOffsets_jfieldId == IntPtr.Zero)
                    mIdentifierStartOffsets_jfieldId = JNIEnv.GetFieldID(class_ref, "mIdentifierStartOffsets", "Ljava/util/List;");
                // Converts the managed list into a Java list local reference.
                IntPtr local_value = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mIdentifierStartOffsets_jfieldId, local_value);
                }
                finally
                {
                    // Released whether or not the store succeeds.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mIdentifierStartOffsets field.
        /// </summary>
        static IntPtr mIdentifierStartOffsets_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mIdentifierVariableLengthFlags']"
        [Register("mIdentifierVariableLengthFlags")]
        protected IList MIdentifierVariableLengthFlags
        {
            // Reads the list in mIdentifierVariableLengthFlags.
            get
            {
                if (mIdentifierVariableLengthFlags_jfieldId == IntPtr.Zero)
                    mIdentifierVariableLengthFlags_jfieldId = JNIEnv.GetFieldID(class_ref, "mIdentifierVariableLengthFlags", "Ljava/util/List;");
                // The wrapper takes over the local reference returned by GetObjectField.
                return global::Android.Runtime.JavaList.FromJniHandle(JNIEnv.GetObjectField(Handle, mIdentifierVariableLengthFlags_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mIdentifierVariableLengthFlags_jfieldId == IntPtr.Zero)
                    mIdentifierVariableLengthFlags_jfieldId = JNIEnv.GetFieldID(class_ref, "mIdentifierVariableLengthFlags", "Ljava/util/List;");
                // Converts value into a Java list reference for the field.
                IntPtr local_value = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mIdentifierVariableLengthFlags_jfieldId, local_value);
                }
                finally
                {
                    // Frees the temporary reference.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mIdentifierVariableLengthFlags field.
        /// </summary>
        static IntPtr mIdentifierVariableLengthFlags_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mLayoutSize']"
        [Register("mLayoutSize")]
        protected Java.Lang.Integer MLayoutSize
        {
            // Boxed Integer field read as an object field.
            get
            {
                if (mLayoutSize_jfieldId == IntPtr.Zero)
                    mLayoutSize_jfieldId = JNIEnv.GetFieldID(class_ref, "mLayoutSize", "Ljava/lang/Integer;");
                // Returns a Java.Lang.Integer wrapper that owns the local reference.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(JNIEnv.GetObjectField(Handle, mLayoutSize_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mLayoutSize_jfieldId == IntPtr.Zero)
                    mLayoutSize_jfieldId = JNIEnv.GetFieldID(class_ref, "mLayoutSize", "Ljava/lang/Integer;");
                // New local reference to the Integer behind value.
                IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mLayoutSize_jfieldId, local_value);
                }
                finally
                {
                    // Deleted after the store.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mLayoutSize field.
        /// </summary>
        static IntPtr mLayoutSize_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mMatchingBeaconTypeCodeEndOffset']"
        [Register("mMatchingBeaconTypeCodeEndOffset")]
        protected Java.Lang.Integer MMatchingBeaconTypeCodeEndOffset
        {
            // Boxed Integer field; the public MatchingBeaconTypeCodeEndOffset property below reads
            // a Java getter instead of this field.
            get
            {
                if (mMatchingBeaconTypeCodeEndOffset_jfieldId == IntPtr.Zero)
                    mMatchingBeaconTypeCodeEndOffset_jfieldId = JNIEnv.GetFieldID(class_ref, "mMatchingBeaconTypeCodeEndOffset", "Ljava/lang/Integer;");
                // Wraps the boxed Integer and takes ownership of the reference.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(JNIEnv.GetObjectField(Handle, mMatchingBeaconTypeCodeEndOffset_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mMatchingBeaconTypeCodeEndOffset_jfieldId == IntPtr.Zero)
                    mMatchingBeaconTypeCodeEndOffset_jfieldId = JNIEnv.GetFieldID(class_ref, "mMatchingBeaconTypeCodeEndOffset", "Ljava/lang/Integer;");
                // Local reference created only for the SetField call.
                IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mMatchingBeaconTypeCodeEndOffset_jfieldId, local_value);
                }
                finally
                {
                    // Freed in finally.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mMatchingBeaconTypeCodeEndOffset field.
        /// </summary>
        static IntPtr mMatchingBeaconTypeCodeEndOffset_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mMatchingBeaconTypeCodeStartOffset']"
        [Register("mMatchingBeaconTypeCodeStartOffset")]
        protected Java.Lang.Integer MMatchingBeaconTypeCodeStartOffset
        {
            // Boxed Integer field; MatchingBeaconTypeCodeStartOffset below goes through the Java
            // getter instead.
            get
            {
                if (mMatchingBeaconTypeCodeStartOffset_jfieldId == IntPtr.Zero)
                    mMatchingBeaconTypeCodeStartOffset_jfieldId = JNIEnv.GetFieldID(class_ref, "mMatchingBeaconTypeCodeStartOffset", "Ljava/lang/Integer;");
                // Java.Lang.Integer wrapper owning the returned reference.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(JNIEnv.GetObjectField(Handle, mMatchingBeaconTypeCodeStartOffset_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mMatchingBeaconTypeCodeStartOffset_jfieldId == IntPtr.Zero)
                    mMatchingBeaconTypeCodeStartOffset_jfieldId = JNIEnv.GetFieldID(class_ref, "mMatchingBeaconTypeCodeStartOffset", "Ljava/lang/Integer;");
                // New local reference to value's Java object.
                IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mMatchingBeaconTypeCodeStartOffset_jfieldId, local_value);
                }
                finally
                {
                    // Deleted after the store.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mMatchingBeaconTypeCodeStartOffset field.
        /// </summary>
        static IntPtr mMatchingBeaconTypeCodeStartOffset_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mPowerEndOffset']"
        [Register("mPowerEndOffset")]
        protected Java.Lang.Integer MPowerEndOffset
        {
            // Boxed Integer field read directly from the Java object.
            get
            {
                if (mPowerEndOffset_jfieldId == IntPtr.Zero)
                    mPowerEndOffset_jfieldId = JNIEnv.GetFieldID(class_ref, "mPowerEndOffset", "Ljava/lang/Integer;");
                // The wrapper takes over the local reference.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(JNIEnv.GetObjectField(Handle, mPowerEndOffset_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mPowerEndOffset_jfieldId == IntPtr.Zero)
                    mPowerEndOffset_jfieldId = JNIEnv.GetFieldID(class_ref, "mPowerEndOffset", "Ljava/lang/Integer;");
                // Temporary reference for SetField.
                IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mPowerEndOffset_jfieldId, local_value);
                }
                finally
                {
                    // Freed in finally.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mPowerEndOffset field.
        /// </summary>
        static IntPtr mPowerEndOffset_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mPowerStartOffset']"
        [Register("mPowerStartOffset")]
        protected Java.Lang.Integer MPowerStartOffset
        {
            // Boxed Integer field read directly.
            get
            {
                if (mPowerStartOffset_jfieldId == IntPtr.Zero)
                    mPowerStartOffset_jfieldId = JNIEnv.GetFieldID(class_ref, "mPowerStartOffset", "Ljava/lang/Integer;");
                // Java.Lang.Integer wrapper owning the reference.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(JNIEnv.GetObjectField(Handle, mPowerStartOffset_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mPowerStartOffset_jfieldId == IntPtr.Zero)
                    mPowerStartOffset_jfieldId = JNIEnv.GetFieldID(class_ref, "mPowerStartOffset", "Ljava/lang/Integer;");
                // New local reference to the value for the store.
                IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mPowerStartOffset_jfieldId, local_value);
                }
                finally
                {
                    // Deleted after SetField.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mPowerStartOffset field.
        /// </summary>
        static IntPtr mPowerStartOffset_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mServiceUuid']"
        [Register("mServiceUuid")]
        protected Java.Lang.Long MServiceUuid
        {
            // A boxed java.lang.Long field, signature "Ljava/lang/Long;"; LongValue() on the
            // result gives the 64-bit number.
            get
            {
                if (mServiceUuid_jfieldId == IntPtr.Zero)
                    mServiceUuid_jfieldId = JNIEnv.GetFieldID(class_ref, "mServiceUuid", "Ljava/lang/Long;");
                // Wraps the returned reference as Java.Lang.Long with TransferLocalRef ownership.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Long>(JNIEnv.GetObjectField(Handle, mServiceUuid_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mServiceUuid_jfieldId == IntPtr.Zero)
                    mServiceUuid_jfieldId = JNIEnv.GetFieldID(class_ref, "mServiceUuid", "Ljava/lang/Long;");
                // Creates a local reference to value's Java Long for the store.
                IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mServiceUuid_jfieldId, local_value);
                }
                finally
                {
                    // Released after the store.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mServiceUuid field.
        /// </summary>
        static IntPtr mServiceUuid_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/field[@name='mServiceUuidEndOffset']"
        [Register("mServiceUuidEndOffset")]
        protected Java.Lang.Integer MServiceUuidEndOffset
        {
            // Boxed Integer field; ServiceUuidEndOffset below returns a plain int from the Java
            // getter.
            get
            {
                if (mServiceUuidEndOffset_jfieldId == IntPtr.Zero)
                    mServiceUuidEndOffset_jfieldId = JNIEnv.GetFieldID(class_ref, "mServiceUuidEndOffset", "Ljava/lang/Integer;");
                // Wraps and owns the reference from GetObjectField.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(JNIEnv.GetObjectField(Handle, mServiceUuidEndOffset_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (mServiceUuidEndOffset_jfieldId == IntPtr.Zero)
                    mServiceUuidEndOffset_jfieldId = JNIEnv.GetFieldID(class_ref, "mServiceUuidEndOffset", "Ljava/lang/Integer;");
                // New local reference to value's Java object.
                IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, mServiceUuidEndOffset_jfieldId, local_value);
                }
                finally
                {
                    // Freed in finally.
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }
        }

        /// <summary>
        /// Cached ID for the mServiceUuidEndOffset field.
        /// </summary>
        static IntPtr mServiceUuidEndOffset_jfieldId;

        /// <summary>
        /// Holds the class reference after FindClass first resolves it; class_ref passes it by ref
        /// so later reads reuse it.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Hides the base class_ref so every field and method lookup in this wrapper runs against
        /// the Java BeaconParser class, not java.lang.Object.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                // FindClass resolves "org/altbeacon/beacon/BeaconParser" only while
                // java_class_handle is still unset and returns the stored handle after that.
                return JNIEnv.FindClass("org/altbeacon/beacon/BeaconParser", ref java_class_handle);
            }
        }

        /// <summary>
        /// The Java class used as the target of the nonvirtual calls below when the object is a
        /// managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() before each instance call; equality means the object is exactly
        /// this wrapper and a plain virtual JNI call is used.
        /// </summary>
        protected override global::System.Type ThresholdType
        {
            get { return typeof(BeaconParser); }
        }

        /// <summary>
        /// Wraps an existing Java object instead of creating one. transfer decides whether this
        /// wrapper takes over javaReference or leaves it with the caller.
        /// </summary>
        protected BeaconParser(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // original constructor
        // Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/constructor[@name='BeaconParser' and count(parameter)=0]"
        [Register(".ctor", "()V", "")]
        public BeaconParser() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base constructor is given IntPtr.Zero, so Handle is normally still zero here and
            // a Java object must be created. If a handle is already attached, creation is skipped.
            if (Handle == IntPtr.Zero)
            {
                // A managed subclass has its own Java peer class, so an instance of that class is
                // created by type and signature. Java then sees the subclass and can call back
                // into its overrides.
                if (GetType() != typeof(BeaconParser))
                {
                    // StartCreateInstance allocates the Java object. SetHandle binds it to this
                    // wrapper before the Java constructor runs, so callbacks made during
                    // construction find this managed object.
                    SetHandle(
                        JNIEnv.StartCreateInstance(GetType(), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                    // Runs the no-argument Java constructor on the object already allocated and
                    // bound.
                    JNIEnv.FinishCreateInstance(Handle, "()V");
                    // Skips the BeaconParser-only path below, which would create a second Java
                    // object.
                    return;
                }
                // Exactly BeaconParser: the cached ID of the no-argument <init> is resolved once
                // and reused for later constructions.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
                // Completes construction by invoking that <init> on the allocated object.
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
            }
        }

        /// <summary>
        /// Cached method ID of BeaconParser's no-argument Java constructor.
        /// </summary>
        static IntPtr id_ctor;

        // original constructor
        // Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/constructor[@name='BeaconParser' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register(".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe BeaconParser(string p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same zero-handle check as the parameterless constructor; nothing is created when a
            // handle is already attached.
            if (Handle == IntPtr.Zero)
            {
                // The string argument becomes a Java string before the branch, so both creation
                // paths use it and the finally block frees it once.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    // One JValue on the stack is enough: JNI reads the arguments during the call,
                    // and the buffer is not needed after the constructor returns.
                    JValue* __args = stackalloc JValue[1];
                    __args[0] = new JValue(native_p0);
                    // A managed subclass is created through its own Java peer class, matched by
                    // the "(Ljava/lang/String;)V" signature.
                    if (GetType() != typeof(BeaconParser))
                    {
                        SetHandle(
                            JNIEnv.StartCreateInstance(GetType(), "(Ljava/lang/String;)V", __args),
                            JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance(Handle, "(Ljava/lang/String;)V", __args);
                        // The return still passes through finally, so the Java string is deleted
                        // on this path too.
                        return;
                    }
                    // Exactly BeaconParser: resolve the String constructor ID once, then allocate
                    // and construct with it.
                    if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                        id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Ljava/lang/String;)V");
                    SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
                }
                finally
                {
                    // Frees the Java string local reference; the Java constructor has already
                    // received its argument.
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }

        /// <summary>
        /// Cached ID of the Java constructor that takes a String.
        /// </summary>
        static IntPtr id_ctor_Ljava_lang_String_;

        /// <summary>
        /// Delegate built once and returned for every request, so the same callback object is
        /// reused.
        /// </summary>
        static Delegate cb_getDataFieldCount;

#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on DataFieldCount names this method; the runtime calls it by that
        /// name when a Java peer of a managed subclass is registered, and it wraps
        /// n_GetDataFieldCount for Java to call.
        /// </summary>
        static Delegate GetGetDataFieldCountHandler()
        {
            if (cb_getDataFieldCount == null)
                cb_getDataFieldCount = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetDataFieldCount);
            return cb_getDataFieldCount;
        }

        /// <summary>
        /// Java calls this when getDataFieldCount runs on a peer of a managed subclass. It maps the
        /// Java this to its managed object and returns DataFieldCount, so the managed override
        /// supplies the value.
        /// </summary>
        static int n_GetDataFieldCount(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the Java caller still owns native__this; the wrapper must not
            // release it.
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.DataFieldCount;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getDataFieldCount method, used only on the virtual path.
        /// </summary>
        static IntPtr id_getDataFieldCount;
        /// <summary>
        /// Each read is a fresh JNI call into the Java object; no count is cached on the managed
        /// side.
        /// </summary>
        public virtual unsafe int DataFieldCount
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getDataFieldCount' and count(parameter)=0]"
            [Register("getDataFieldCount", "()I", "GetGetDataFieldCountHandler")]
            get
            {
                if (id_getDataFieldCount == IntPtr.Zero)
                    id_getDataFieldCount = JNIEnv.GetMethodID(class_ref, "getDataFieldCount", "()I");

                // A subclass gets a nonvirtual call on ThresholdClass. Otherwise a MyParser
                // overriding DataFieldCount and calling base would dispatch to its own Java peer,
                // which calls back into the override, which calls base again, with no end. The
                // nonvirtual branch resolves the method ID on every call instead of using the
                // cache.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getDataFieldCount);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getDataFieldCount", "()I"));
            }
        }

        /// <summary>
        /// Cached callback delegate for getExtraDataParsers, created on first request.
        /// </summary>
        static Delegate cb_getExtraDataParsers;

#pragma warning disable 0169
        /// <summary>
        /// Referenced by name from the Register attribute on ExtraDataParsers.
        /// </summary>
        static Delegate GetGetExtraDataParsersHandler()
        {
            if (cb_getExtraDataParsers == null)
                cb_getExtraDataParsers = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetExtraDataParsers);
            return cb_getExtraDataParsers;
        }

        /// <summary>
        /// Java calls this for peers of managed subclasses; it returns a Java list reference built
        /// from the managed override's result.
        /// </summary>
        static IntPtr n_GetExtraDataParsers(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle turns the managed IList<BeaconParser> into a new Java list local
            // reference, which is handed to Java as the return value.
            return global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.BeaconParser>.ToLocalJniHandle(__this.ExtraDataParsers);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getExtraDataParsers method.
        /// </summary>
        static IntPtr id_getExtraDataParsers;
        public virtual unsafe global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.BeaconParser> ExtraDataParsers
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getExtraDataParsers' and count(parameter)=0]"
            [Register("getExtraDataParsers", "()Ljava/util/List;", "GetGetExtraDataParsersHandler")]
            get
            {
                if (id_getExtraDataParsers == IntPtr.Zero)
                    id_getExtraDataParsers = JNIEnv.GetMethodID(class_ref, "getExtraDataParsers", "()Ljava/util/List;");

                // JavaList<BeaconParser> wraps the returned java.util.List so elements come back
                // typed as BeaconParser wrappers; TransferLocalRef lets it own the reference.
                if (GetType() == ThresholdType)
                    return global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.BeaconParser>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getExtraDataParsers), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.BeaconParser>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getExtraDataParsers", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached callback delegate for getIdentifier.
        /// </summary>
        static Delegate cb_getIdentifier;

#pragma warning disable 0169
        /// <summary>
        /// Returns the cached delegate, building it from n_GetIdentifier on first use.
        /// </summary>
        static Delegate GetGetIdentifierHandler()
        {
            if (cb_getIdentifier == null)
                cb_getIdentifier = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetIdentifier);
            return cb_getIdentifier;
        }

        /// <summary>
        /// Callback for managed subclasses: reads the managed Identifier and returns it to Java as
        /// a string reference.
        /// </summary>
        static IntPtr n_GetIdentifier(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString creates a Java string local reference from the managed result; it becomes
            // the JNI return value.
            return JNIEnv.NewString(__this.Identifier);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getIdentifier method.
        /// </summary>
        static IntPtr id_getIdentifier;
        public virtual unsafe string Identifier
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getIdentifier' and count(parameter)=0]"
            [Register("getIdentifier", "()Ljava/lang/String;", "GetGetIdentifierHandler")]
            get
            {
                if (id_getIdentifier == IntPtr.Zero)
                    id_getIdentifier = JNIEnv.GetMethodID(class_ref, "getIdentifier", "()Ljava/lang/String;");

                // GetString converts the Java string result to .NET and, through TransferLocalRef,
                // deletes the local reference returned by the call.
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getIdentifier), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getIdentifier", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached callback delegate for getIdentifierCount.
        /// </summary>
        static Delegate cb_getIdentifierCount;

#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate on first request and reuses it afterwards.
        /// </summary>
        static Delegate GetGetIdentifierCountHandler()
        {
            if (cb_getIdentifierCount == null)
                cb_getIdentifierCount = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetIdentifierCount);
            return cb_getIdentifierCount;
        }

        /// <summary>
        /// Lets Java get IdentifierCount from a managed subclass override; the int passes back with
        /// no conversion.
        /// </summary>
        static int n_GetIdentifierCount(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IdentifierCount;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getIdentifierCount method.
        /// </summary>
        static IntPtr id_getIdentifierCount;
        public virtual unsafe int IdentifierCount
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getIdentifierCount' and count(parameter)=0]"
            [Register("getIdentifierCount", "()I", "GetGetIdentifierCountHandler")]
            get
            {
                if (id_getIdentifierCount == IntPtr.Zero)
                    id_getIdentifierCount = JNIEnv.GetMethodID(class_ref, "getIdentifierCount", "()I");

                // Same dispatch rule as DataFieldCount: virtual for exact BeaconParser, nonvirtual
                // on ThresholdClass for subclasses.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getIdentifierCount);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getIdentifierCount", "()I"));
            }
        }

        /// <summary>
        /// Cached callback delegate for getMServiceUuidStartOffset.
        /// </summary>
        static Delegate cb_getMServiceUuidStartOffset;

#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute on MServiceUuidStartOffset.
        /// </summary>
        static Delegate GetGetMServiceUuidStartOffsetHandler()
        {
            if (cb_getMServiceUuidStartOffset == null)
                cb_getMServiceUuidStartOffset = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetMServiceUuidStartOffset);
            return cb_getMServiceUuidStartOffset;
        }

        /// <summary>
        /// Returns a managed subclass's MServiceUuidStartOffset to Java as an int.
        /// </summary>
        static int n_GetMServiceUuidStartOffset(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MServiceUuidStartOffset;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getMServiceUuidStartOffset method.
        /// </summary>
        static IntPtr id_getMServiceUuidStartOffset;
        /// <summary>
        /// This wrapper has no field accessor for the service UUID start offset; this public
        /// property calls the Java getter getMServiceUuidStartOffset instead.
        /// </summary>
        public virtual unsafe int MServiceUuidStartOffset
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getMServiceUuidStartOffset' and count(parameter)=0]"
            [Register("getMServiceUuidStartOffset", "()I", "GetGetMServiceUuidStartOffsetHandler")]
            get
            {
                if (id_getMServiceUuidStartOffset == IntPtr.Zero)
                    id_getMServiceUuidStartOffset = JNIEnv.GetMethodID(class_ref, "getMServiceUuidStartOffset", "()I");

                // Virtual or nonvirtual call chosen by comparing GetType() with ThresholdType, as
                // in the other getters.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getMServiceUuidStartOffset);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getMServiceUuidStartOffset", "()I"));
            }
        }

        /// <summary>
        /// Cached callback delegate for getMatchingBeaconTypeCode.
        /// </summary>
        static Delegate cb_getMatchingBeaconTypeCode;

#pragma warning disable 0169
        /// <summary>
        /// Returns the shared delegate, creating it once.
        /// </summary>
        static Delegate GetGetMatchingBeaconTypeCodeHandler()
        {
            if (cb_getMatchingBeaconTypeCode == null)
                cb_getMatchingBeaconTypeCode = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetMatchingBeaconTypeCode);
            return cb_getMatchingBeaconTypeCode;
        }

        /// <summary>
        /// Callback that hands Java the Long returned by a managed override.
        /// </summary>
        static IntPtr n_GetMatchingBeaconTypeCode(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives Java a new local reference to the Long's Java object as the
            // return value.
            return JNIEnv.ToLocalJniHandle(__this.MatchingBeaconTypeCode);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getMatchingBeaconTypeCode method.
        /// </summary>
        static IntPtr id_getMatchingBeaconTypeCode;
        /// <summary>
        /// Returns a boxed Java Long rather than a .NET long; LongValue() yields the number.
        /// </summary>
        public virtual unsafe global::Java.Lang.Long MatchingBeaconTypeCode
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getMatchingBeaconTypeCode' and count(parameter)=0]"
            [Register("getMatchingBeaconTypeCode", "()Ljava/lang/Long;", "GetGetMatchingBeaconTypeCodeHandler")]
            get
            {
                if (id_getMatchingBeaconTypeCode == IntPtr.Zero)
                    id_getMatchingBeaconTypeCode = JNIEnv.GetMethodID(class_ref, "getMatchingBeaconTypeCode", "()Ljava/lang/Long;");

                // GetObject wraps the returned reference as Java.Lang.Long and takes ownership of
                // the call's local reference.
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Long>(JNIEnv.CallObjectMethod(Handle, id_getMatchingBeaconTypeCode), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Long>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getMatchingBeaconTypeCode", "()Ljava/lang/Long;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached callback delegate for getMatchingBeaconTypeCodeEndOffset.
        /// </summary>
        static Delegate cb_getMatchingBeaconTypeCodeEndOffset;

#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate from n_GetMatchingBeaconTypeCodeEndOffset on first request.
        /// </summary>
        static Delegate GetGetMatchingBeaconTypeCodeEndOffsetHandler()
        {
            if (cb_getMatchingBeaconTypeCodeEndOffset == null)
                cb_getMatchingBeaconTypeCodeEndOffset = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetMatchingBeaconTypeCodeEndOffset);
            return cb_getMatchingBeaconTypeCodeEndOffset;
        }

        /// <summary>
        /// Returns a managed override's end offset to Java as a plain int.
        /// </summary>
        static int n_GetMatchingBeaconTypeCodeEndOffset(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MatchingBeaconTypeCodeEndOffset;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getMatchingBeaconTypeCodeEndOffset method.
        /// </summary>
        static IntPtr id_getMatchingBeaconTypeCodeEndOffset;
        /// <summary>
        /// Returns a primitive int from the Java getter, while the protected
        /// MMatchingBeaconTypeCodeEndOffset reads the boxed Integer field directly.
        /// </summary>
        public virtual unsafe int MatchingBeaconTypeCodeEndOffset
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getMatchingBeaconTypeCodeEndOffset' and count(parameter)=0]"
            [Register("getMatchingBeaconTypeCodeEndOffset", "()I", "GetGetMatchingBeaconTypeCodeEndOffsetHandler")]
            get
            {
                if (id_getMatchingBeaconTypeCodeEndOffset == IntPtr.Zero)
                    id_getMatchingBeaconTypeCodeEndOffset = JNIEnv.GetMethodID(class_ref, "getMatchingBeaconTypeCodeEndOffset", "()I");

                // Dispatch as in the other int getters.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getMatchingBeaconTypeCodeEndOffset);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getMatchingBeaconTypeCodeEndOffset", "()I"));
            }
        }

        /// <summary>
        /// Cached callback delegate for getMatchingBeaconTypeCodeStartOffset.
        /// </summary>
        static Delegate cb_getMatchingBeaconTypeCodeStartOffset;

#pragma warning disable 0169
        /// <summary>
        /// Reuses the delegate once created.
        /// </summary>
        static Delegate GetGetMatchingBeaconTypeCodeStartOffsetHandler()
        {
            if (cb_getMatchingBeaconTypeCodeStartOffset == null)
                cb_getMatchingBeaconTypeCodeStartOffset = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetMatchingBeaconTypeCodeStartOffset);
            return cb_getMatchingBeaconTypeCodeStartOffset;
        }

        /// <summary>
        /// Returns the managed start-offset value to Java.
        /// </summary>
        static int n_GetMatchingBeaconTypeCodeStartOffset(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MatchingBeaconTypeCodeStartOffset;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getMatchingBeaconTypeCodeStartOffset method.
        /// </summary>
        static IntPtr id_getMatchingBeaconTypeCodeStartOffset;
        /// <summary>
        /// Plain int from the Java getter; MMatchingBeaconTypeCodeStartOffset is the boxed field
        /// view of the same name.
        /// </summary>
        public virtual unsafe int MatchingBeaconTypeCodeStartOffset
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getMatchingBeaconTypeCodeStartOffset' and count(parameter)=0]"
            [Register("getMatchingBeaconTypeCodeStartOffset", "()I", "GetGetMatchingBeaconTypeCodeStartOffsetHandler")]
            get
            {
                if (id_getMatchingBeaconTypeCodeStartOffset == IntPtr.Zero)
                    id_getMatchingBeaconTypeCodeStartOffset = JNIEnv.GetMethodID(class_ref, "getMatchingBeaconTypeCodeStartOffset", "()I");

                // Virtual call for exact BeaconParser, nonvirtual otherwise.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getMatchingBeaconTypeCodeStartOffset);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getMatchingBeaconTypeCodeStartOffset", "()I"));
            }
        }

        /// <summary>
        /// Cached callback delegate for getPowerCorrection.
        /// </summary>
        static Delegate cb_getPowerCorrection;

#pragma warning disable 0169
        /// <summary>
        /// Creates the delegate once and returns it on every later request.
        /// </summary>
        static Delegate GetGetPowerCorrectionHandler()
        {
            if (cb_getPowerCorrection == null)
                cb_getPowerCorrection = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetPowerCorrection);
            return cb_getPowerCorrection;
        }

        /// <summary>
        /// Java-to-managed entry for PowerCorrection overrides.
        /// </summary>
        static int n_GetPowerCorrection(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.PowerCorrection;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getPowerCorrection method.
        /// </summary>
        static IntPtr id_getPowerCorrection;
        /// <summary>
        /// Returns a primitive int from the Java getter; the protected MDBmCorrection exposes the
        /// boxed field instead.
        /// </summary>
        public virtual unsafe int PowerCorrection
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getPowerCorrection' and count(parameter)=0]"
            [Register("getPowerCorrection", "()I", "GetGetPowerCorrectionHandler")]
            get
            {
                if (id_getPowerCorrection == IntPtr.Zero)
                    id_getPowerCorrection = JNIEnv.GetMethodID(class_ref, "getPowerCorrection", "()I");

                // Same virtual or nonvirtual choice as the other getters.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getPowerCorrection);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getPowerCorrection", "()I"));
            }
        }

        /// <summary>
        /// Cached callback delegate for getServiceUuid.
        /// </summary>
        static Delegate cb_getServiceUuid;

#pragma warning disable 0169
        /// <summary>
        /// Returns the shared delegate for this getter.
        /// </summary>
        static Delegate GetGetServiceUuidHandler()
        {
            if (cb_getServiceUuid == null)
                cb_getServiceUuid = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetServiceUuid);
            return cb_getServiceUuid;
        }

        /// <summary>
        /// Converts a managed override's Long back into a Java reference for the caller.
        /// </summary>
        static IntPtr n_GetServiceUuid(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // New local reference returned to Java as the method's result.
            return JNIEnv.ToLocalJniHandle(__this.ServiceUuid);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getServiceUuid method.
        /// </summary>
        static IntPtr id_getServiceUuid;
        /// <summary>
        /// Boxed Java Long from the Java getter; MServiceUuid reads the boxed field directly.
        /// </summary>
        public virtual unsafe global::Java.Lang.Long ServiceUuid
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getServiceUuid' and count(parameter)=0]"
            [Register("getServiceUuid", "()Ljava/lang/Long;", "GetGetServiceUuidHandler")]
            get
            {
                if (id_getServiceUuid == IntPtr.Zero)
                    id_getServiceUuid = JNIEnv.GetMethodID(class_ref, "getServiceUuid", "()Ljava/lang/Long;");

                // Wraps the returned Long reference and takes ownership of it.
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Long>(JNIEnv.CallObjectMethod(Handle, id_getServiceUuid), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Long>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getServiceUuid", "()Ljava/lang/Long;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached callback delegate for getServiceUuidEndOffset.
        /// </summary>
        static Delegate cb_getServiceUuidEndOffset;

#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate once from n_GetServiceUuidEndOffset.
        /// </summary>
        static Delegate GetGetServiceUuidEndOffsetHandler()
        {
            if (cb_getServiceUuidEndOffset == null)
                cb_getServiceUuidEndOffset = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetServiceUuidEndOffset);
            return cb_getServiceUuidEndOffset;
        }

        /// <summary>
        /// Returns a managed override's value to Java as an int.
        /// </summary>
        static int n_GetServiceUuidEndOffset(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ServiceUuidEndOffset;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getServiceUuidEndOffset method.
        /// </summary>
        static IntPtr id_getServiceUuidEndOffset;
        /// <summary>
        /// Plain int from the Java getter, unlike the boxed protected MServiceUuidEndOffset field.
        /// </summary>
        public virtual unsafe int ServiceUuidEndOffset
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getServiceUuidEndOffset' and count(parameter)=0]"
            [Register("getServiceUuidEndOffset", "()I", "GetGetServiceUuidEndOffsetHandler")]
            get
            {
                if (id_getServiceUuidEndOffset == IntPtr.Zero)
                    id_getServiceUuidEndOffset = JNIEnv.GetMethodID(class_ref, "getServiceUuidEndOffset", "()I");

                // Dispatch follows the GetType() against ThresholdType rule.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getServiceUuidEndOffset);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getServiceUuidEndOffset", "()I"));
            }
        }

        /// <summary>
        /// Cached callback delegate for addExtraDataParser.
        /// </summary>
        static Delegate cb_addExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_;

#pragma warning disable 0169
        /// <summary>
        /// The name here matches the third argument of the Register attribute on
        /// AddExtraDataParser.
        /// </summary>
        static Delegate GetAddExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_Handler()
        {
            if (cb_addExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_ == null)
                cb_addExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, bool>)n_AddExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_);
            return cb_addExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_;
        }

        /// <summary>
        /// Java calls this when addExtraDataParser runs on a peer of a managed subclass; both this
        /// and the argument arrive as raw references.
        /// </summary>
        static bool n_AddExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The argument is wrapped with DoNotTransfer, so the Java caller keeps ownership of
            // native_p0.
            global::AltBeaconOrg.BoundBeacon.BeaconParser p0 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(native_p0, JniHandleOwnership.DoNotTransfer);
            // The managed bool result becomes the JNI boolean return value.
            return __this.AddExtraDataParser(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java addExtraDataParser method.
        /// </summary>
        static IntPtr id_addExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='addExtraDataParser' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconParser']]"
        [Register("addExtraDataParser", "(Lorg/altbeacon/beacon/BeaconParser;)Z", "GetAddExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_Handler")]
        public virtual unsafe bool AddExtraDataParser(global::AltBeaconOrg.BoundBeacon.BeaconParser p0)
        {
            // The signature "(Lorg/altbeacon/beacon/BeaconParser;)Z" must match the Java method,
            // which takes a parser and returns boolean.
            if (id_addExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_ == IntPtr.Zero)
                id_addExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_ = JNIEnv.GetMethodID(class_ref, "addExtraDataParser", "(Lorg/altbeacon/beacon/BeaconParser;)Z");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // A JValue built from a Java.Lang.Object uses that object's existing handle, so no
                // local reference is created here and nothing is deleted afterwards.
                __args[0] = new JValue(p0);

                bool __rm;
                // Virtual call when this is exactly BeaconParser; a nonvirtual call on
                // ThresholdClass keeps managed subclasses from recursing through their own peer.
                if (GetType() == ThresholdType)
                    __rm = JNIEnv.CallBooleanMethod(Handle, id_addExtraDataParser_Lorg_altbeacon_beacon_BeaconParser_, __args);
                else
                    __rm = JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "addExtraDataParser", "(Lorg/altbeacon/beacon/BeaconParser;)Z"), __args);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached ID of the static bytesToHex method.
        /// </summary>
        static IntPtr id_bytesToHex_arrayB;
        [Register("bytesToHex", "([B)Ljava/lang/String;", "")]
        protected static unsafe string BytesToHex(byte[] p0)
        {
            // Static, so it is looked up with GetStaticMethodID and called on class_ref; no
            // instance and no virtual dispatch are involved.
            if (id_bytesToHex_arrayB == IntPtr.Zero)
                id_bytesToHex_arrayB = JNIEnv.GetStaticMethodID(class_ref, "bytesToHex", "([B)Ljava/lang/String;");
            // NewArray copies the managed bytes into a new Java byte array for the call.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                // GetString turns the Java string result into .NET and frees the local reference
                // the call returned.
                string __ret = JNIEnv.GetString(JNIEnv.CallStaticObjectMethod(class_ref, id_bytesToHex_arrayB, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }
            finally
            {
                // The copy-back and delete run only when p0 is not null; with a null p0 the
                // finally block does nothing.
                if (p0 != null)
                {
                    // Copies the Java array back into p0, so any change the Java method made to
                    // the bytes appears in the caller's array.
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }

        /// <summary>
        /// Cached callback delegate for the three-argument fromScanData.
        /// </summary>
        static Delegate cb_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_;

#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate around n_FromScanData_arrayBILandroid_bluetooth_BluetoothDevice_ on
        /// first request.
        /// </summary>
        static Delegate GetFromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Handler()
        {
            if (cb_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_ == null)
                cb_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr>)n_FromScanData_arrayBILandroid_bluetooth_BluetoothDevice_);
            return cb_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_;
        }

        /// <summary>
        /// Java calls this when fromScanData runs on a peer of a managed subclass. The byte array,
        /// int and device arrive as raw JNI values and are converted before the managed override
        /// runs.
        /// </summary>
        static IntPtr n_FromScanData_arrayBILandroid_bluetooth_BluetoothDevice_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetArray copies the Java byte array into a new managed byte[] and leaves Java's
            // reference alone because of DoNotTransfer.
            byte[] p0 = (byte[])JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(byte));
            // The BluetoothDevice reference is wrapped without taking ownership; the Java caller
            // still owns it.
            global::Android.Bluetooth.BluetoothDevice p2 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothDevice>(native_p2, JniHandleOwnership.DoNotTransfer);
            // The managed Beacon result becomes a new local reference returned to Java.
            IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.FromScanData(p0, p1, p2));
            // Writes the override's changes to p0 back into the Java array, so the Java caller
            // sees the bytes as the override left them.
            if (p0 != null)
                JNIEnv.CopyArray(p0, native_p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the three-argument fromScanData method.
        /// </summary>
        static IntPtr id_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='fromScanData' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='android.bluetooth.BluetoothDevice']]"
        [Register("fromScanData", "([BILandroid/bluetooth/BluetoothDevice;)Lorg/altbeacon/beacon/Beacon;", "GetFromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Handler")]
        public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon FromScanData(byte[] p0, int p1, global::Android.Bluetooth.BluetoothDevice p2)
        {
            // The ID is resolved from the full signature, which includes the BluetoothDevice
            // parameter and the Beacon return type.
            if (id_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_ == IntPtr.Zero)
                id_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_ = JNIEnv.GetMethodID(class_ref, "fromScanData", "([BILandroid/bluetooth/BluetoothDevice;)Lorg/altbeacon/beacon/Beacon;");
            // Copies the scan bytes into a Java array. With a 30-byte p0, NewArray makes a
            // 30-element Java byte array, the call reads it, and the finally block copies 30 bytes
            // back.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            try
            {
                // Three JValues in signature order: byte array reference, the int p1 by value, and
                // the device's existing handle.
                JValue* __args = stackalloc JValue[3];
                __args[0] = new JValue(native_p0);
                __args[1] = new JValue(p1);
                __args[2] = new JValue(p2);

                global::AltBeaconOrg.BoundBeacon.Beacon __rm;
                // The result is wrapped as a Beacon that takes over the local reference the call
                // returned.
                if (GetType() == ThresholdType)
                    __rm = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon>(JNIEnv.CallObjectMethod(Handle, id_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __rm = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "fromScanData", "([BILandroid/bluetooth/BluetoothDevice;)Lorg/altbeacon/beacon/Beacon;"), __args), JniHandleOwnership.TransferLocalRef);
                return __rm;
            }
            finally
            {
                // Skipped for a null p0, since no Java array was made from it to copy back or
                // delete.
                if (p0 != null)
                {
                    // Copies any Java-side change back into the caller's p0 before the local
                    // reference is freed.
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }

        /// <summary>
        /// Cached callback delegate for the four-argument fromScanData overload.
        /// </summary>
        static Delegate cb_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_;

#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute on the protected four-argument FromScanData.
        /// </summary>
        static Delegate GetFromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_Handler()
        {
            if (cb_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_ == null)
                cb_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr, IntPtr>)n_FromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_);
            return cb_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_;
        }

        /// <summary>
        /// Callback for the four-argument overload; it carries an extra Beacon reference alongside
        /// the scan bytes, int and device.
        /// </summary>
        static IntPtr n_FromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, IntPtr native_p3)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Copies the Java byte array into a new managed array without taking ownership of
            // native_p0.
            byte[] p0 = (byte[])JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(byte));
            global::Android.Bluetooth.BluetoothDevice p2 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothDevice>(native_p2, JniHandleOwnership.DoNotTransfer);
            // The extra Beacon argument is wrapped with DoNotTransfer, like the device.
            global::AltBeaconOrg.BoundBeacon.Beacon p3 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon>(native_p3, JniHandleOwnership.DoNotTransfer);
            // Calls the managed override and returns its Beacon to Java as a new local reference.
            IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.FromScanData(p0, p1, p2, p3));
            // Writes changes the override made to p0 back into the Java array.
            if (p0 != null)
                JNIEnv.CopyArray(p0, native_p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Kept apart from the three-argument ID because JNI tells overloads apart only by their
        /// full signature strings.
        /// </summary>
        static IntPtr id_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='fromScanData' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='android.bluetooth.BluetoothDevice'] and parameter[4][@type='org.altbeacon.beacon.Beacon']]"
        [Register("fromScanData", "([BILandroid/bluetooth/BluetoothDevice;Lorg/altbeacon/beacon/Beacon;)Lorg/altbeacon/beacon/Beacon;", "GetFromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_Handler")]
        protected virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon FromScanData(byte[] p0, int p1, global::Android.Bluetooth.BluetoothDevice p2, global::AltBeaconOrg.BoundBeacon.Beacon p3)
        {
            // Resolved from the signature that ends in the Beacon parameter before the return
            // type.
            if (id_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_ == IntPtr.Zero)
                id_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_ = JNIEnv.GetMethodID(class_ref, "fromScanData", "([BILandroid/bluetooth/BluetoothDevice;Lorg/altbeacon/beacon/Beacon;)Lorg/altbeacon/beacon/Beacon;");
            // The scan bytes become a Java array, freed in finally.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            try
            {
                // Four JValues matching the Java parameter order: bytes, int, device, Beacon.
                JValue* __args = stackalloc JValue[4];
                __args[0] = new JValue(native_p0);
                __args[1] = new JValue(p1);
                __args[2] = new JValue(p2);
                __args[3] = new JValue(p3);

                global::AltBeaconOrg.BoundBeacon.Beacon __rm;
                // Same dispatch rule as the public overload; the returned Beacon wrapper takes
                // over the local reference.
                if (GetType() == ThresholdType)
                    __rm = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon>(JNIEnv.CallObjectMethod(Handle, id_fromScanData_arrayBILandroid_bluetooth_BluetoothDevice_Lorg_altbeacon_beacon_Beacon_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __rm = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "fromScanData", "([BILandroid/bluetooth/BluetoothDevice;Lorg/altbeacon/beacon/Beacon;)Lorg/altbeacon/beacon/Beacon;"), __args), JniHandleOwnership.TransferLocalRef);
                return __rm;
            }
            finally
            {
                // Copy-back and delete happen only when a Java array was made from a non-null p0.
                if (p0 != null)
                {
                    // Makes Java-side changes to the byte array visible in the caller's p0.
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }

        /// <summary>
        /// Cached callback delegate for getBeaconAdvertisementData.
        /// </summary>
        static Delegate cb_getBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_;

#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate once and reuses it.
        /// </summary>
        static Delegate GetGetBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_Handler()
        {
            if (cb_getBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_ == null)
                cb_getBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_GetBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_);
            return cb_getBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_;
        }

        /// <summary>
        /// Java calls this for managed subclasses; it turns the override's byte[] result into a
        /// Java array.
        /// </summary>
        static IntPtr n_GetBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Beacon argument is wrapped without taking ownership of native_p0.
            global::AltBeaconOrg.BoundBeacon.Beacon p0 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon>(native_p0, JniHandleOwnership.DoNotTransfer);
            // NewArray copies the managed bytes into a new Java byte array local reference, which
            // Java receives as the return value.
            return JNIEnv.NewArray(__this.GetBeaconAdvertisementData(p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getBeaconAdvertisementData method.
        /// </summary>
        static IntPtr id_getBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getBeaconAdvertisementData' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Beacon']]"
        [Register("getBeaconAdvertisementData", "(Lorg/altbeacon/beacon/Beacon;)[B", "GetGetBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_Handler")]
        public virtual unsafe byte[] GetBeaconAdvertisementData(global::AltBeaconOrg.BoundBeacon.Beacon p0)
        {
            if (id_getBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_ == IntPtr.Zero)
                id_getBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_ = JNIEnv.GetMethodID(class_ref, "getBeaconAdvertisementData", "(Lorg/altbeacon/beacon/Beacon;)[B");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The Beacon is passed by its existing handle; no local reference is made for it.
                __args[0] = new JValue(p0);

                byte[] __rm;
                // GetArray copies the returned Java byte array into a new managed byte[] and,
                // through TransferLocalRef, frees the call's local reference.
                if (GetType() == ThresholdType)
                    __rm = (byte[])JNIEnv.GetArray(JNIEnv.CallObjectMethod(Handle, id_getBeaconAdvertisementData_Lorg_altbeacon_beacon_Beacon_, __args), JniHandleOwnership.TransferLocalRef, typeof(byte));
                else
                    __rm = (byte[])JNIEnv.GetArray(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getBeaconAdvertisementData", "(Lorg/altbeacon/beacon/Beacon;)[B"), __args), JniHandleOwnership.TransferLocalRef, typeof(byte));
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached callback delegate for getHardwareAssistManufacturers.
        /// </summary>
        static Delegate cb_getHardwareAssistManufacturers;

#pragma warning disable 0169
        /// <summary>
        /// Creates the delegate on first request and reuses it.
        /// </summary>
        static Delegate GetGetHardwareAssistManufacturersHandler()
        {
            if (cb_getHardwareAssistManufacturers == null)
                cb_getHardwareAssistManufacturers = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetHardwareAssistManufacturers);
            return cb_getHardwareAssistManufacturers;
        }

        /// <summary>
        /// Returns a managed override's int[] to Java as a new Java int array.
        /// </summary>
        static IntPtr n_GetHardwareAssistManufacturers(IntPtr jnienv, IntPtr native__this)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewArray copies the managed ints into a Java int[] that becomes the return value.
            return JNIEnv.NewArray(__this.GetHardwareAssistManufacturers());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getHardwareAssistManufacturers method.
        /// </summary>
        static IntPtr id_getHardwareAssistManufacturers;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getHardwareAssistManufacturers' and count(parameter)=0]"
        [Register("getHardwareAssistManufacturers", "()[I", "GetGetHardwareAssistManufacturersHandler")]
        public virtual unsafe int[] GetHardwareAssistManufacturers()
        {
            if (id_getHardwareAssistManufacturers == IntPtr.Zero)
                id_getHardwareAssistManufacturers = JNIEnv.GetMethodID(class_ref, "getHardwareAssistManufacturers", "()[I");
            try
            {

                int[] __rm;
                // GetArray with typeof(int) copies the returned Java int[] into a managed array
                // and frees the local reference.
                if (GetType() == ThresholdType)
                    __rm = (int[])JNIEnv.GetArray(JNIEnv.CallObjectMethod(Handle, id_getHardwareAssistManufacturers), JniHandleOwnership.TransferLocalRef, typeof(int));
                else
                    __rm = (int[])JNIEnv.GetArray(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getHardwareAssistManufacturers", "()[I")), JniHandleOwnership.TransferLocalRef, typeof(int));
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached callback delegate for getIdentifierByteCount.
        /// </summary>
        static Delegate cb_getIdentifierByteCount_I;

#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate from n_GetIdentifierByteCount once.
        /// </summary>
        static Delegate GetGetIdentifierByteCount_IHandler()
        {
            if (cb_getIdentifierByteCount_I == null)
                cb_getIdentifierByteCount_I = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, int>)n_GetIdentifierByteCount_I);
            return cb_getIdentifierByteCount_I;
        }

        /// <summary>
        /// Passes the int argument from Java straight to the managed override and returns its int
        /// result.
        /// </summary>
        static int n_GetIdentifierByteCount_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetIdentifierByteCount(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java getIdentifierByteCount method.
        /// </summary>
        static IntPtr id_getIdentifierByteCount_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='getIdentifierByteCount' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("getIdentifierByteCount", "(I)I", "GetGetIdentifierByteCount_IHandler")]
        public virtual unsafe int GetIdentifierByteCount(int p0)
        {
            if (id_getIdentifierByteCount_I == IntPtr.Zero)
                id_getIdentifierByteCount_I = JNIEnv.GetMethodID(class_ref, "getIdentifierByteCount", "(I)I");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The int p0 goes through by value in a JValue, so there are no references to
                // create or free.
                __args[0] = new JValue(p0);

                int __rm;
                // Virtual call for exact BeaconParser, nonvirtual on ThresholdClass for
                // subclasses.
                if (GetType() == ThresholdType)
                    __rm = JNIEnv.CallIntMethod(Handle, id_getIdentifierByteCount_I, __args);
                else
                    __rm = JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getIdentifierByteCount", "(I)I"), __args);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached ID of the two-argument static longToByteArray, signature "(JI)[B".
        /// </summary>
        static IntPtr id_longToByteArray_JI;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='longToByteArray' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='int']]"
        [Register("longToByteArray", "(JI)[B", "")]
        public static unsafe byte[] LongToByteArray(long p0, int p1)
        {
            // Resolved as a static method on class_ref; this overload is identified by its (JI)
            // parameter list.
            if (id_longToByteArray_JI == IntPtr.Zero)
                id_longToByteArray_JI = JNIEnv.GetStaticMethodID(class_ref, "longToByteArray", "(JI)[B");
            try
            {
                JValue* __args = stackalloc JValue[2];
                // The long and int travel as JValues; calling LongToByteArray(5, 2) passes 5 as a
                // JNI long and 2 as a JNI int.
                __args[0] = new JValue(p0);
                __args[1] = new JValue(p1);
                // Copies the returned Java byte array into a managed byte[] and frees the local
                // reference.
                byte[] __ret = (byte[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_longToByteArray_JI, __args), JniHandleOwnership.TransferLocalRef, typeof(byte));
                return __ret;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Separate cached ID for the three-argument overload, since its signature "(JIZ)[B"
        /// differs from "(JI)[B".
        /// </summary>
        static IntPtr id_longToByteArray_JIZ;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='longToByteArray' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
        [Register("longToByteArray", "(JIZ)[B", "")]
        public static unsafe byte[] LongToByteArray(long p0, int p1, bool p2)
        {
            // Static lookup by the (JIZ) signature, with a trailing boolean.
            if (id_longToByteArray_JIZ == IntPtr.Zero)
                id_longToByteArray_JIZ = JNIEnv.GetStaticMethodID(class_ref, "longToByteArray", "(JIZ)[B");
            try
            {
                JValue* __args = stackalloc JValue[3];
                __args[0] = new JValue(p0);
                __args[1] = new JValue(p1);
                // The bool p2 is passed as a JNI boolean JValue after the long and int.
                __args[2] = new JValue(p2);
                // Result conversion is the same as in the two-argument overload.
                byte[] __ret = (byte[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_longToByteArray_JIZ, __args), JniHandleOwnership.TransferLocalRef, typeof(byte));
                return __ret;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached callback delegate for setAllowPduOverflow.
        /// </summary>
        static Delegate cb_setAllowPduOverflow_Ljava_lang_Boolean_;

#pragma warning disable 0169
        /// <summary>
        /// Uses Action rather than Func because the Java method returns void.
        /// </summary>
        static Delegate GetSetAllowPduOverflow_Ljava_lang_Boolean_Handler()
        {
            if (cb_setAllowPduOverflow_Ljava_lang_Boolean_ == null)
                cb_setAllowPduOverflow_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetAllowPduOverflow_Ljava_lang_Boolean_);
            return cb_setAllowPduOverflow_Ljava_lang_Boolean_;
        }

        /// <summary>
        /// Callback for managed subclasses; wraps the Boolean argument and calls the managed
        /// override.
        /// </summary>
        static void n_SetAllowPduOverflow_Ljava_lang_Boolean_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Boolean is wrapped without taking ownership; the Java caller keeps native_p0.
            global::Java.Lang.Boolean p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetAllowPduOverflow(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java setAllowPduOverflow method.
        /// </summary>
        static IntPtr id_setAllowPduOverflow_Ljava_lang_Boolean_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='setAllowPduOverflow' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
        [Register("setAllowPduOverflow", "(Ljava/lang/Boolean;)V", "GetSetAllowPduOverflow_Ljava_lang_Boolean_Handler")]
        public virtual unsafe void SetAllowPduOverflow(global::Java.Lang.Boolean p0)
        {
            // The parameter is a boxed java.lang.Boolean, so the signature uses
            // "Ljava/lang/Boolean;" and not "Z".
            if (id_setAllowPduOverflow_Ljava_lang_Boolean_ == IntPtr.Zero)
                id_setAllowPduOverflow_Ljava_lang_Boolean_ = JNIEnv.GetMethodID(class_ref, "setAllowPduOverflow", "(Ljava/lang/Boolean;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The Boolean wrapper is passed by its existing handle; no local reference needs
                // freeing.
                __args[0] = new JValue(p0);

                // Void call, virtual for exact BeaconParser and nonvirtual for subclasses.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setAllowPduOverflow_Ljava_lang_Boolean_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setAllowPduOverflow", "(Ljava/lang/Boolean;)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached callback delegate for setBeaconLayout.
        /// </summary>
        static Delegate cb_setBeaconLayout_Ljava_lang_String_;

#pragma warning disable 0169
        /// <summary>
        /// Returns the shared delegate, created on first request.
        /// </summary>
        static Delegate GetSetBeaconLayout_Ljava_lang_String_Handler()
        {
            if (cb_setBeaconLayout_Ljava_lang_String_ == null)
                cb_setBeaconLayout_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_SetBeaconLayout_Ljava_lang_String_);
            return cb_setBeaconLayout_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for managed overrides of SetBeaconLayout; converts the Java string argument and
        /// returns the resulting parser reference.
        /// </summary>
        static IntPtr n_SetBeaconLayout_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetString with DoNotTransfer copies the Java string into .NET and leaves native_p0
            // to the Java caller.
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            // The parser returned by the override goes back to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle(__this.SetBeaconLayout(p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java setBeaconLayout method.
        /// </summary>
        static IntPtr id_setBeaconLayout_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='setBeaconLayout' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("setBeaconLayout", "(Ljava/lang/String;)Lorg/altbeacon/beacon/BeaconParser;", "GetSetBeaconLayout_Ljava_lang_String_Handler")]
        public virtual unsafe global::AltBeaconOrg.BoundBeacon.BeaconParser SetBeaconLayout(string p0)
        {
            if (id_setBeaconLayout_Ljava_lang_String_ == IntPtr.Zero)
                id_setBeaconLayout_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "setBeaconLayout", "(Ljava/lang/String;)Lorg/altbeacon/beacon/BeaconParser;");
            // The layout string becomes a Java string local reference that the finally block
            // frees.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The Java string reference is the only argument.
                __args[0] = new JValue(native_p0);

                global::AltBeaconOrg.BoundBeacon.BeaconParser __rm;
                // The returned Java BeaconParser is wrapped with TransferLocalRef; because the
                // Java method returns a parser, calls can be chained.
                if (GetType() == ThresholdType)
                    __rm = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(JNIEnv.CallObjectMethod(Handle, id_setBeaconLayout_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __rm = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setBeaconLayout", "(Ljava/lang/String;)Lorg/altbeacon/beacon/BeaconParser;"), __args), JniHandleOwnership.TransferLocalRef);
                return __rm;
            }
            finally
            {
                // Deletes the Java string even if the call throws, for example when the Java side
                // rejects the layout.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Cached callback delegate for setHardwareAssistManufacturerCodes.
        /// </summary>
        static Delegate cb_setHardwareAssistManufacturerCodes_arrayI;

#pragma warning disable 0169
        /// <summary>
        /// Action delegate, matching the void Java method.
        /// </summary>
        static Delegate GetSetHardwareAssistManufacturerCodes_arrayIHandler()
        {
            if (cb_setHardwareAssistManufacturerCodes_arrayI == null)
                cb_setHardwareAssistManufacturerCodes_arrayI = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetHardwareAssistManufacturerCodes_arrayI);
            return cb_setHardwareAssistManufacturerCodes_arrayI;
        }

        /// <summary>
        /// Callback for managed overrides; converts the Java int[] argument and writes changes back
        /// after the call.
        /// </summary>
        static void n_SetHardwareAssistManufacturerCodes_arrayI(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Copies the Java int array into a new managed int[] without taking ownership of
            // native_p0.
            int[] p0 = (int[])JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(int));
            __this.SetHardwareAssistManufacturerCodes(p0);
            // Copies the managed array back into the Java array, so edits made by the override
            // reach the Java caller.
            if (p0 != null)
                JNIEnv.CopyArray(p0, native_p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java setHardwareAssistManufacturerCodes method.
        /// </summary>
        static IntPtr id_setHardwareAssistManufacturerCodes_arrayI;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='setHardwareAssistManufacturerCodes' and count(parameter)=1 and parameter[1][@type='int[]']]"
        [Register("setHardwareAssistManufacturerCodes", "([I)V", "GetSetHardwareAssistManufacturerCodes_arrayIHandler")]
        public virtual unsafe void SetHardwareAssistManufacturerCodes(int[] p0)
        {
            if (id_setHardwareAssistManufacturerCodes_arrayI == IntPtr.Zero)
                id_setHardwareAssistManufacturerCodes_arrayI = JNIEnv.GetMethodID(class_ref, "setHardwareAssistManufacturerCodes", "([I)V");
            // Copies the managed codes into a new Java int[] for the call.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);

                // Void call; dispatch follows the ThresholdType comparison.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setHardwareAssistManufacturerCodes_arrayI, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setHardwareAssistManufacturerCodes", "([I)V"), __args);
            }
            finally
            {
                // For a null p0 no copy-back or delete happens.
                if (p0 != null)
                {
                    // Copies the Java array back into p0 before freeing it, so Java-side changes
                    // to the array show up in the caller's array.
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }

        /// <summary>
        /// Cached callback delegate for setMatchingBeaconTypeCode.
        /// </summary>
        static Delegate cb_setMatchingBeaconTypeCode_Ljava_lang_Long_;

#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate once and reuses it.
        /// </summary>
        static Delegate GetSetMatchingBeaconTypeCode_Ljava_lang_Long_Handler()
        {
            if (cb_setMatchingBeaconTypeCode_Ljava_lang_Long_ == null)
                cb_setMatchingBeaconTypeCode_Ljava_lang_Long_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_SetMatchingBeaconTypeCode_Ljava_lang_Long_);
            return cb_setMatchingBeaconTypeCode_Ljava_lang_Long_;
        }

        /// <summary>
        /// Callback that wraps the Long argument, calls the managed override and returns its parser
        /// to Java.
        /// </summary>
        static IntPtr n_SetMatchingBeaconTypeCode_Ljava_lang_Long_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::AltBeaconOrg.BoundBeacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Long is wrapped without taking ownership of native_p0.
            global::Java.Lang.Long p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Long>(native_p0, JniHandleOwnership.DoNotTransfer);
            // The returned parser becomes a new local reference for Java.
            return JNIEnv.ToLocalJniHandle(__this.SetMatchingBeaconTypeCode(p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java setMatchingBeaconTypeCode method.
        /// </summary>
        static IntPtr id_setMatchingBeaconTypeCode_Ljava_lang_Long_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='setMatchingBeaconTypeCode' and count(parameter)=1 and parameter[1][@type='java.lang.Long']]"
        [Register("setMatchingBeaconTypeCode", "(Ljava/lang/Long;)Lorg/altbeacon/beacon/BeaconParser;", "GetSetMatchingBeaconTypeCode_Ljava_lang_Long_Handler")]
        public virtual unsafe global::AltBeaconOrg.BoundBeacon.BeaconParser SetMatchingBeaconTypeCode(global::Java.Lang.Long p0)
        {
            if (id_setMatchingBeaconTypeCode_Ljava_lang_Long_ == IntPtr.Zero)
                id_setMatchingBeaconTypeCode_Ljava_lang_Long_ = JNIEnv.GetMethodID(class_ref, "setMatchingBeaconTypeCode", "(Ljava/lang/Long;)Lorg/altbeacon/beacon/BeaconParser;");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The Java.Lang.Long is passed by its existing handle; there is nothing to free
                // afterwards.
                __args[0] = new JValue(p0);

                global::AltBeaconOrg.BoundBeacon.BeaconParser __rm;
                // The returned parser is wrapped with TransferLocalRef, allowing chained calls
                // from .NET.
                if (GetType() == ThresholdType)
                    __rm = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(JNIEnv.CallObjectMethod(Handle, id_setMatchingBeaconTypeCode_Ljava_lang_Long_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __rm = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.BeaconParser>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setMatchingBeaconTypeCode", "(Ljava/lang/Long;)Lorg/altbeacon/beacon/BeaconParser;"), __args), JniHandleOwnership.TransferLocalRef);
                return __rm;
            }
            finally
            {
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser.BeaconLayoutException']"
        [global::Android.Runtime.Register("org/altbeacon/beacon/BeaconParser$BeaconLayoutException", DoNotGenerateAcw = true)]
        public class BeaconLayoutException : global::Java.Lang.RuntimeException
        {

            /// <summary>
            /// Hides the base class's class handle so this exception type keeps its own cached Java
            /// class reference.
            /// </summary>
            internal new static IntPtr java_class_handle;
            /// <summary>
            /// Resolves the nested Java class
            /// "org/altbeacon/beacon/BeaconParser$BeaconLayoutException" on first use and returns
            /// the stored handle after that.
            /// </summary>
            internal new static IntPtr class_ref
            {
                get
                {
                    return JNIEnv.FindClass("org/altbeacon/beacon/BeaconParser$BeaconLayoutException", ref java_class_handle);
                }
            }

            /// <summary>
            /// The Java class targeted by nonvirtual calls made on this exception type.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            /// <summary>
            /// Identifies the exact wrapper type; a managed subclass differs from it.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get { return typeof(BeaconLayoutException); }
            }

            /// <summary>
            /// Wraps an existing Java exception object; transfer decides who releases
            /// javaReference.
            /// </summary>
            protected BeaconLayoutException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            /// <summary>
            /// Cached ID of the exception's String constructor, separate from BeaconParser's field
            /// of the same name.
            /// </summary>
            static IntPtr id_ctor_Ljava_lang_String_;
            // Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser.BeaconLayoutException']/constructor[@name='BeaconParser.BeaconLayoutException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register(".ctor", "(Ljava/lang/String;)V", "")]
            public unsafe BeaconLayoutException(string p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Returns early when a handle is already attached, which has the same effect as
                // the enclosing if blocks in BeaconParser's constructors.
                if (Handle != IntPtr.Zero)
                    return;

                // The message string becomes a Java string local reference, released in finally on
                // every path.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JValue* __args = stackalloc JValue[1];
                    __args[0] = new JValue(native_p0);
                    // A managed subclass of the exception is created through its own Java peer
                    // class by type and signature.
                    if (GetType() != typeof(BeaconLayoutException))
                    {
                        SetHandle(
                            JNIEnv.StartCreateInstance(GetType(), "(Ljava/lang/String;)V", __args),
                            JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance(Handle, "(Ljava/lang/String;)V", __args);
                        // The early return still runs finally, so the Java string is freed.
                        return;
                    }
                    if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                        id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Ljava/lang/String;)V");
                    // Exact exception type: allocate with the cached String constructor ID and
                    // bind the handle before the Java constructor runs.
                    SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
                }
                finally
                {
                    // Frees the message string after construction, whichever path was taken.
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

        }
    }
}
