using MediaBase.Data.Structure;

namespace MediaBase.Util
{
    public static class LangUtil
    {
        /// <summary>The text of "MediaBase:Language:" + key, as Extensions.LocalizeName gives it.</summary>
        public static string LocalizeName(string key)
        {
            return Extensions.LocalizeName(key);
        }
    }
}
