namespace Brarimex.Design.Resources {
    /// <summary>
    ///   Strongly typed access to the texts of Strings.resx, which the project embeds under the base
    ///   name Brarimex.Design.Resources.Strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brarimex.Design.Resources.Strings", typeof(Strings).Assembly);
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
        
        /// <summary>
        ///   DEMUXの入力はリストのリストである必要があります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_DEMUX_INPUT {
            get {
                return ResourceManager.GetString("ERROR_DEMUX_INPUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DEMUXの入力リストの要素数と出力ポート数が一致しません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_DEMUX_INPUT_OUTPUT {
            get {
                return ResourceManager.GetString("ERROR_DEMUX_INPUT_OUTPUT", resourceCulture);
            }
        }
    }
}
