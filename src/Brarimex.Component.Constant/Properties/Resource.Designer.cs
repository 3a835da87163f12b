namespace Brarimex.Component.Constant.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brarimex.Component.Constant.Properties.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてのリソース検索に対して、現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。 
        /// </summary>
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
        ///   0 または 1 を半角スペース区切りで入力してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BooleanArray_Error_001 {
            get {
                return ResourceManager.GetString("BooleanArray_Error_001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   整数を入力してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Integer_Error_001 {
            get {
                return ResourceManager.GetString("Integer_Error_001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実数を入力してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Single_Error_001 {
            get {
                return ResourceManager.GetString("Single_Error_001", resourceCulture);
            }
        }
    }
}
