namespace MediaBase.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ecs.amazonaws")]
        public string AmazonHost
        {
            get
            {
                return ((string)(this["AmazonHost"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://books.google.com/books/feeds/volumes")]
        public string GoogleBooksUrl
        {
            get
            {
                return ((string)(this["GoogleBooksUrl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://ofdb.mobi/view.php?")]
        public string OFDBPageUrl
        {
            get
            {
                return ((string)(this["OFDBPageUrl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://img.ofdb.de/fassung/")]
        public string OFDBImageUrl
        {
            get
            {
                return ((string)(this["OFDBImageUrl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.onlinegamesdatenbank.de/")]
        public string OGDBUrl
        {
            get
            {
                return ((string)(this["OGDBUrl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.ozon.ru/webservice/webservice.asmx/SearchWebService?")]
        public string OzonUrl
        {
            get
            {
                return ((string)(this["OzonUrl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.softonic.com/")]
        public string SoftonicApiUrl
        {
            get
            {
                return ((string)(this["SoftonicApiUrl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://en.softonic.com")]
        public string SoftonicSearchUrlEn
        {
            get
            {
                return ((string)(this["SoftonicSearchUrlEn"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.softonic.com")]
        public string SoftonicSearchUrlEs
        {
            get
            {
                return ((string)(this["SoftonicSearchUrlEs"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.softonic.de")]
        public string SoftonicSearchUrlDe
        {
            get
            {
                return ((string)(this["SoftonicSearchUrlDe"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.softonic.it")]
        public string SoftonicSearchUrlIt
        {
            get
            {
                return ((string)(this["SoftonicSearchUrlIt"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.softonic.com.br")]
        public string SoftonicSearchUrlBr
        {
            get
            {
                return ((string)(this["SoftonicSearchUrlBr"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.softonic.fr")]
        public string SoftonicSearchUrlFr
        {
            get
            {
                return ((string)(this["SoftonicSearchUrlFr"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.softonic.pl")]
        public string SoftonicSearchUrlPl
        {
            get
            {
                return ((string)(this["SoftonicSearchUrlPl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://nl.softonic.com")]
        public string SoftonicSearchUrlNl
        {
            get
            {
                return ((string)(this["SoftonicSearchUrlNl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.softonic.jp")]
        public string SoftonicSearchUrlJp
        {
            get
            {
                return ((string)(this["SoftonicSearchUrlJp"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://gdata.youtube.com/feeds/videos?q=")]
        public string YouTubeFeedUrl
        {
            get
            {
                return ((string)(this["YouTubeFeedUrl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("license-server.example")]
        public string LicenseServer
        {
            get
            {
                return ((string)(this["LicenseServer"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("update-server.example")]
        public string UpdateServer
        {
            get
            {
                return ((string)(this["UpdateServer"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("connect.mediaserver.example")]
        public string ConnectServer
        {
            get
            {
                return ((string)(this["ConnectServer"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://freedb.freedb.org/~cddb/cddb.cgi")]
        public string FreedbUrl
        {
            get
            {
                return ((string)(this["FreedbUrl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://img.youtube.com/vi/")]
        public string YouTubeThumbnailUrl
        {
            get
            {
                return ((string)(this["YouTubeThumbnailUrl"]));
            }
        }
    }
}
