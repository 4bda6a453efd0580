#pragma warning disable 1591

namespace indivpas.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("indivpas.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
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
        ///   dc に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string charset {
            get {
                return ResourceManager.GetString("dc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   indivpas に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string indivpas {
            get {
                return ResourceManager.GetString("indivpas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   length に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string length {
            get {
                return ResourceManager.GetString("length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   method に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string method {
            get {
                return ResourceManager.GetString("method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   passPhrase に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string passphrase {
            get {
                return ResourceManager.GetString("passPhrase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   password に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string password {
            get {
                return ResourceManager.GetString("password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   salt に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string salt {
            get {
                return ResourceManager.GetString("salt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   site に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string site {
            get {
                return ResourceManager.GetString("site", resourceCulture);
            }
        }
        
        /// <summary>
        ///   user に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string user {
            get {
                return ResourceManager.GetString("user", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
