namespace WISE_Utility.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("WISE_Utility.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap upload {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("upload")));
            }
        }
        
        internal static global::System.Drawing.Bitmap download {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("download")));
            }
        }
        
        internal static global::System.Drawing.Bitmap updating {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("updating")));
            }
        }
        
        internal static global::System.Drawing.Bitmap DevicetoDevice {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DevicetoDevice")));
            }
        }
        
        internal static global::System.Drawing.Bitmap PCtoDevice {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("PCtoDevice")));
            }
        }
        
        internal static global::System.Drawing.Bitmap BackupRule {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("BackupRule")));
            }
        }
    }
}
