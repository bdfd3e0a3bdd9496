namespace Toolbox.Declarations {
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode()]
    internal class Resource1 {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;
        
        internal Resource1() {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("Toolbox.Declarations.Resource1", typeof(Resource1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string CT_CUSTOM {
            get {
                return ResourceManager.GetString("CT_CUSTOM", resourceCulture);
            }
        }
        
        internal static string CT_EMPIRIC {
            get {
                return ResourceManager.GetString("CT_EMPIRIC", resourceCulture);
            }
        }
        
        internal static string CT_ENDPOINT_SPECIFIC {
            get {
                return ResourceManager.GetString("CT_ENDPOINT_SPECIFIC", resourceCulture);
            }
        }
        
        internal static string CT_EXPERIMENTAL_DATA {
            get {
                return ResourceManager.GetString("CT_EXPERIMENTAL_DATA", resourceCulture);
            }
        }
        
        internal static string CT_EXTENDED {
            get {
                return ResourceManager.GetString("CT_EXTENDED", resourceCulture);
            }
        }
        
        internal static string CT_MECHANISTIC {
            get {
                return ResourceManager.GetString("CT_MECHANISTIC", resourceCulture);
            }
        }
        
        internal static string CT_PREDEFINED {
            get {
                return ResourceManager.GetString("CT_PREDEFINED", resourceCulture);
            }
        }
        
        internal static string CT_RECOMMENDED {
            get {
                return ResourceManager.GetString("CT_RECOMMENDED", resourceCulture);
            }
        }
        
        internal static string CT_Unknown {
            get {
                return ResourceManager.GetString("CT_Unknown", resourceCulture);
            }
        }
        
        internal static string EnCategoryType_Else {
            get {
                return ResourceManager.GetString("EnCategoryType_Else", resourceCulture);
            }
        }
    }
}
