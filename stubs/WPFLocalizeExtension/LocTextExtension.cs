// Stand-in for WPFLocalizeExtension (1.x API): only the members the program calls.
// A key "Assembly:Dictionary:Key" is looked up in the resource dictionary "Dictionary"
// (manifest resource "<...>.Dictionary.resources") of the assembly "Assembly", in
// LocalizeDictionary.Instance.Culture. A bare key is looked up in the dictionaries of the
// entry assembly.
using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using WPFLocalizeExtension.BaseExtensions;
using WPFLocalizeExtension.Engine;

namespace WPFLocalizeExtension.BaseExtensions
{
    public abstract class BaseLocalizeExtension<TValue> : System.Windows.Markup.MarkupExtension
    {
        protected BaseLocalizeExtension(string key)
        {
            string[] parts = (key ?? string.Empty).Split(':');
            Key = parts[parts.Length - 1];
            if (parts.Length == 3)
            {
                Assembly = parts[0];
                Dict = parts[1];
            }
        }

        public string Assembly { get; set; }

        public string Dict { get; set; }

        public string Key { get; set; }

        public abstract bool ResolveLocalizedValue(out TValue resolvedValue);

        /// <summary>Finds the resource managers that may hold the key, most specific first.</summary>
        protected ResourceManager[] GetResourceManagers()
        {
            Assembly assembly = Assembly == null
                ? System.Reflection.Assembly.GetEntryAssembly()
                : AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == Assembly)
                    ?? System.Reflection.Assembly.Load(Assembly);
            if (assembly == null)
                return new ResourceManager[0];
            return assembly.GetManifestResourceNames()
                .Where(n => n.EndsWith(".resources") && !n.EndsWith(".g.resources"))
                .Select(n => n.Substring(0, n.Length - ".resources".Length))
                .Where(n => Dict == null || n == Dict || n.EndsWith("." + Dict))
                .Select(n => new ResourceManager(n, assembly))
                .ToArray();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            TValue value;
            ResolveLocalizedValue(out value);
            return value;
        }
    }
}

namespace WPFLocalizeExtension.Extensions
{
    public class LocTextExtension : BaseLocalizeExtension<string>
    {
        public LocTextExtension(string key)
            : base(key)
        {
        }

        /// <summary>Gives the text of the key; false and the key itself when none is found.</summary>
        public override bool ResolveLocalizedValue(out string resolvedValue)
        {
            foreach (ResourceManager manager in GetResourceManagers())
            {
                string text = manager.GetString(Key, LocalizeDictionary.Instance.Culture);
                if (text != null)
                {
                    resolvedValue = text;
                    return true;
                }
            }
            resolvedValue = Key;
            return false;
        }
    }
}
