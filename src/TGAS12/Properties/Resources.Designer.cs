namespace TGAS12.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TGAS12.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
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

        internal static global::System.Drawing.Bitmap france_flags_flag_16999 {
            get {
                object obj = ResourceManager.GetObject("france_flags_flag_16999", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap italy_flags_flag_17018 {
            get {
                object obj = ResourceManager.GetObject("italy_flags_flag_17018", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string LangCheck {
            get {
                return ResourceManager.GetString("LangCheck", resourceCulture);
            }
        }
        
        internal static string LangFileSys {
            get {
                return ResourceManager.GetString("LangFileSys", resourceCulture);
            }
        }
        
        internal static string LangMain {
            get {
                return ResourceManager.GetString("LangMain", resourceCulture);
            }
        }
        
        internal static string LangMainMsg {
            get {
                return ResourceManager.GetString("LangMainMsg", resourceCulture);
            }
        }
        
        internal static string LangMsgPP {
            get {
                return ResourceManager.GetString("LangMsgPP", resourceCulture);
            }
        }
        
        internal static string LangNewTest {
            get {
                return ResourceManager.GetString("LangNewTest", resourceCulture);
            }
        }
        
        internal static string LangNewTestChk {
            get {
                return ResourceManager.GetString("LangNewTestChk", resourceCulture);
            }
        }
        
        internal static string LangNewTestMsg {
            get {
                return ResourceManager.GetString("LangNewTestMsg", resourceCulture);
            }
        }
        
        internal static string LangOpen {
            get {
                return ResourceManager.GetString("LangOpen", resourceCulture);
            }
        }
        
        internal static string LangSett {
            get {
                return ResourceManager.GetString("LangSett", resourceCulture);
            }
        }
        
        internal static string LangSettS {
            get {
                return ResourceManager.GetString("LangSettS", resourceCulture);
            }
        }
        
        internal static string LangZero {
            get {
                return ResourceManager.GetString("LangZero", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_CHECK_ES {
            get {
                object obj = ResourceManager.GetObject("schermata_CHECK_ES", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_CHECK_FR {
            get {
                object obj = ResourceManager.GetObject("schermata_CHECK_FR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_CHECK_IT {
            get {
                object obj = ResourceManager.GetObject("schermata_CHECK_IT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_INFO_ES {
            get {
                object obj = ResourceManager.GetObject("schermata_INFO_ES", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_INFO_FR {
            get {
                object obj = ResourceManager.GetObject("schermata_INFO_FR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_INFO_IT {
            get {
                object obj = ResourceManager.GetObject("schermata_INFO_IT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_piezocono_live_ES {
            get {
                object obj = ResourceManager.GetObject("schermata_piezocono_live_ES", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_piezocono_live_FR {
            get {
                object obj = ResourceManager.GetObject("schermata_piezocono_live_FR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_piezocono_live_IT {
            get {
                object obj = ResourceManager.GetObject("schermata_piezocono_live_IT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_SETTINGS_ES {
            get {
                object obj = ResourceManager.GetObject("schermata_SETTINGS_ES", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_SETTINGS_FR {
            get {
                object obj = ResourceManager.GetObject("schermata_SETTINGS_FR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_SETTINGS_IT {
            get {
                object obj = ResourceManager.GetObject("schermata_SETTINGS_IT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_SISMICO_ES {
            get {
                object obj = ResourceManager.GetObject("schermata_SISMICO_ES", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_SISMICO_FR {
            get {
                object obj = ResourceManager.GetObject("schermata_SISMICO_FR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap schermata_SISMICO_IT {
            get {
                object obj = ResourceManager.GetObject("schermata_SISMICO_IT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap spain_flags_flag_17068 {
            get {
                object obj = ResourceManager.GetObject("spain_flags_flag_17068", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap united_kingdom_flags_flag_17079 {
            get {
                object obj = ResourceManager.GetObject("united_kingdom_flags_flag_17079", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
