namespace TFlex.Gears.Plugin {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class machinery_translations {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal machinery_translations() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TFlex.Gears.Plugin.machinery-translations", typeof(machinery_translations).Assembly);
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
        
        internal static string Gears_ribbon_group_bearings {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.bearings", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_bevel {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.bevel", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_calculations {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.calculations", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_control {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.control", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_decoration {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.decoration", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_globoidworm {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.globoidworm", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_joints {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.joints", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_machinery {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.machinery", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_mechanisms {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.mechanisms", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_springs {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.springs", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_spur {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.spur", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_group_worm {
            get {
                return ResourceManager.GetString("Gears:ribbon.group.worm", resourceCulture);
            }
        }
        
        internal static string Gears_ribbon_tab {
            get {
                return ResourceManager.GetString("Gears:ribbon.tab", resourceCulture);
            }
        }
    }
}
