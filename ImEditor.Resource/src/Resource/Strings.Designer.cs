namespace ImEditor.Resource {
    using System;
    
    /// <summary>
    ///   A strongly-typed resource class for the texts in Strings.resx and its translations.
    ///   ResourceHelper reads them by name through its own ResourceManager.
    /// </summary>
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Strings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ImEditor.Resource.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
