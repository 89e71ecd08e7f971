/*
 * Holds one song's name, length, file name and lyrics as serializable strings, with constructors
 * that fill the leading fields and a display text that adds the length only when present.
 */
using System;

namespace MediaBase.Data
{
    [Serializable]
    public class Song
    {
        public string Length { get; set; }

        public string Name { get; set; }

        public string Filename { get; set; }

        public string Lyrics { get; set; }

        public Song()
        {
        }

        public Song(string name)
        {
            Name = name;
        }

        public Song(string name, string length)
        {
            Length = length;
            Name = name;
        }

        public Song(string name, string length, string filename)
        {
            Length = length;
            Name = name;
            Filename = filename;
        }

        /// <summary>
        /// Appends a non-blank length in parentheses: Name "Intro" with Length "3:12" gives "Intro
        /// (3:12)", while a null or whitespace-only length gives just "Intro".
        /// </summary>
        public override string ToString()
        {
            if ((Length != null) && (Length.Trim() != String.Empty))
                return Name + " (" + Length + ")";
            return Name;
        }
    }
}
