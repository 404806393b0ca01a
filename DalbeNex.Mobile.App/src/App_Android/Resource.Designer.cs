namespace DalbeNex.Mobile.App.App_Android {
    public partial class Resource {
        
        public partial class Style {
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
        
        public partial class Xml {
            // aapt resource value: 0x7f070000
            public const int provider_paths = 2131165184;
            
            static Xml() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Xml() {
            }
        }
    }
}
