/*
 * Holds one track's title and optional extended text as plain properties, with constructors that
 * preset neither, the title, or both; nothing is validated and unset fields stay null.
 */
namespace Freedb
{
    public class Track
    {
        string m_Title;
        string m_ExtendedData;

        public string ExtendedData
        {
            get { return m_ExtendedData; }
            set { m_ExtendedData = value; }
        }

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public Track()
        {
        }

        public Track(string title)
        {
            m_Title = title;
        }

        public Track(string title, string extendedData)
        {
            m_Title = title;
            m_ExtendedData = extendedData;
        }
    }
}
