namespace Brarimex.Editor.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を再実行するか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringDecoder.tu("\u0005ACG\u0004y^\b\"@DF=GMI>CSSD^|GGA\u0005@\u0003CPI^pOCPAG>C^\u0005@"), typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   Error に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Caption_Error {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("|^OKVPQ`zMMPM"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   確認 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Caption_Exit {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("|^OKVPQ`zGVK"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   新規プロジェクトの作成 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Caption_FileNewProject {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("|^OKVPQ`yVSZqZHoMPUZ\\K"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   開く に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Caption_FileOpen {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("|^OKVPQ`yVSZpOZQ"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   上書き保存 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Caption_FileSave {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("|^OKVPQ`yVSZl^IZ"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前を付けて保存 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Caption_FileSaveAs {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("|^OKVPQ`yVSZl^IZ~L"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   未知のエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorMessage_ApplicationError {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("zMMPMrZLL^XZ`~OOSV\\^KVPQzMMPM"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   起動処理でエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorMessage_ApplicationStart {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("zMMPMrZLL^XZ`~OOSV\\^KVPQlK^MK"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルのオープンでエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorMessage_FileOpen {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("zMMPMrZLL^XZ`yVSZpOZQ"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルの上書き保存でエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorMessage_FileSave {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("zMMPMrZLL^XZ`yVSZl^IZ"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルの上書き保存でエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorMessage_FileSaveAs {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("zMMPMrZLL^XZ`yVSZl^IZ~L"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクトの実行を開始します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoMessage_BeginExecution {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("vQYPrZLL^XZ`}ZXVQzGZ\\JKVPQ"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクトは保存されていません。プロジェクトを保存して終了しますか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoMessage_ClosingWithoutSaving {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("vQYPrZLL^XZ`|SPLVQXhVKWPJKl^IVQX"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクトの実行を終了します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoMessage_EndExecution {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("vQYPrZLL^XZ`zQ[zGZ\\JKVPQ"), resourceCulture);
            }
        }
    }
}
