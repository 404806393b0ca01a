namespace DalbeNex.Mobile.App.App_Android {
    // The ids of the files in Resources/drawable and the strings in Resources/values/strings.xml,
    // in the form aapt writes them into Resource.Designer.cs.
    public partial class Resource {
        
        public partial class Drawable {
            
            // aapt resource value: 0x7f020000
            public const int iconFitCenter = 2130837504;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public partial class String {
            
            // aapt resource value: 0x7f050000
            public const int app_name = 2131034112;
            
            // aapt resource value: 0x7f050001
            public const int FileProviderAuthority = 2131034113;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
    }
}
