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
    internal class Constants {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Constants() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringDecoder.tu("f^R^]JTV\u0011z[VKPM\u0011oMPOZMKVZL\u0011|PQLK^QKL"), typeof(Constants).Assembly);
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
        ///   componentDef に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefinitionName {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("|CORHPRECC\u0011H?G?%CHHC_OQP\b|CORHUWG"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   guid に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Guid {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("xJV["), resourceCulture);
            }
        }
        
        /// <summary>
        ///   inPort に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InputPort {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("vQOJKoPMK"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   length に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Length {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("sZQXKW"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   location に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Location {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("sP\\^KVPQ"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   ジョブネットの定義 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NewJob {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("X<z{°¼ç®Ù¶à≛↤"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   outPort に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputPort {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("pJKOJKoPMK"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   componentDef に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PluginDirectoryName {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("oSJXVQ{VMZ\\KPMFq^RZ"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   .dll に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PluginExtension {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("¬¹Ô×ú³୐யఐຐ\f\u001cⷮ❎⑔♌♑⼨⼔◒◒ⷁⷲ←✑↱↑↭∿♡☹♑⚕⠑㑱㑌㑌⤝⩘䢉ఄ౮⌀⍅⍼℗⑷⡆⩭⩘㍱ै๝῜ጻജ౻ൔୢ୧ᇩጤᖚᗹᙼᙡ᝔ᡏᩦ⅔ⅿ⎱┩◉▐⡥☍✡✜⤄♉⛜㒅㒎㓟㔾㘗㜮㝉㡝㥍㪅㫆㫍䠀㲜㶊岍䒪䘱ᯉ₁ℕ⅔⅔◜㵈㭑됫ᡢᅥ⚴ⁱⅰ企Ю΋ह౨ຐฟୢஇଢൔඐൔᛰ⌱Ⅿ⅀∩᜽ᛳᚾᗹᙵᗤ᝜ᠫᑼᙼ᝔ᝠᩦᩡᨀᩩ∿✑☣ㆶ✺✲✏℮⏟✷❆⅔⎵┐⅔⅔⅌⚛┐♀♧➮☽➱⤢⅔♖♡♀┐↭∾╒⚻┾▩♏⼯✟❮❶✱⃤┉✱✱✾┝❒❚➛⡫⅔⅔⅔⅔⩔㳦⭋䜛㜙㡩䟟㩑⢤⢵⤩倥ࡊಠമ౷ொఐଢऀଢ័⅔⅔⅔⅔⩘㳔䜏惕䣎夯嶢嶽崁廲煱憑䢏怨振然䣎楲⩘䡙⠗❻␉◶☵⿒⅛⿒⅔➡┾𐅞㍌⇩⠌⎼⎜⎱⎜ⷭⷨ਷ุఄࠀ᜾⼯⮛▊✤➷┤Ⲱ➮♎⚑\n                    ༑ࠉݑ▅▨✥❩▶➶Ⲱ┠⅔⭕㋑㹭଀๔ศශ౦ഀ᜽✿⤧⤶⡽Ⲳ┉┟Ⲳ⅔∯⃐␉✣✘⤕Ⲳ┉┟Ⲳ⅔∯⃐␉✣✘⤕Ⲳ┉┟Ⲳ⅔⅗❯❮➶⤣Ⲳ◭☽┟♧Ⲱ☶➜┉┟Ⲳ⅔✝➛ⁱ⁴➝♕┉┟Ⲳ⅔⮙▯⮚☲☶♧┉Ⲱ┗⅔⅔⅔◗⌶▊Ⲱ⅔⅔◗⌼▊┼❲❯┣◜☯♉┟♍☳┋✩➶⢵⤌⤒⡃┦⯽⓾⤌❳ⰰ➝℅⅔⅔⅔⅔⅔𐊂𐊃𐊂ⅶℹ㟿㉿㢴㘃ⰰ"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   port に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Port {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("oPMK"), resourceCulture);
            }
        }
        
        /// <summary>
        ///   size に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Size {
            get {
                return ResourceManager.GetString(global::StringDecoder.tu("lVEZ"), resourceCulture);
            }
        }
    }
}
