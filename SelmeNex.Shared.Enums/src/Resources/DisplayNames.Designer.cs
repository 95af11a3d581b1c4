namespace SelmeNex.Shared.Enums.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class DisplayNames {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DisplayNames() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SelmeNex.Shared.Enums.Resources.DisplayNames", typeof(DisplayNames).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string EUnit_EUR {
            get {
                return ResourceManager.GetString("EUnit_EUR", resourceCulture);
            }
        }

        internal static string EUnit_Hour {
            get {
                return ResourceManager.GetString("EUnit_Hour", resourceCulture);
            }
        }

        internal static string EUnit_HUF {
            get {
                return ResourceManager.GetString("EUnit_HUF", resourceCulture);
            }
        }

        internal static string EUnit_Minute {
            get {
                return ResourceManager.GetString("EUnit_Minute", resourceCulture);
            }
        }

        internal static string EUnit_Second {
            get {
                return ResourceManager.GetString("EUnit_Second", resourceCulture);
            }
        }

        internal static string EUnit_USD {
            get {
                return ResourceManager.GetString("EUnit_USD", resourceCulture);
            }
        }
    }
}
