using System.Collections.Generic;
using MediaBase.Data;

namespace MediaBase.Manager.RatingManager
{
    /// <summary>
    /// Diese Klasse dient dazu Einheitliche Altersbeschränkungen via Country Code zu gruppieren um den Nutzer Systemspezifische Benennungen mit angezeigtem Bild zu präsentieren.
    /// </summary>
    [System.Serializable]
    public class RatingGroup
    {
        /// <summary>
        /// Gibt beispielsweise Deutschland oder Amerika wieder. Innerhalb der RatingEntry zu verwenden.
        /// </summary>
        public string Locale { get; set; }
        /// <summary>
        /// Beispiel: Buch, Musik, Film, Software oder Spiel.
        /// </summary>
        public EntryBase MediaType { get; set; }
        /// <summary>
        /// Detaillierte Beschreibung des Ratings mit image und text.
        /// </summary>
        public List<RatingEntry> RatingEntrys { get; set; }
        /// <summary>
        /// Erstellt eine neue RatingGruppe.
        /// </summary>
        /// <param name="Locale">Gibt beispielsweise Deutschland oder Amerika wieder. Innerhalb der RatingEntry zu verwenden.</param>
        /// <param name="MediaType">Beispiel: Buch, Musik, Film, Software oder Spiel.</param>
        public RatingGroup(string Locale, EntryBase MediaType)
        {
            // The entry list starts empty rather than null, so entries can be added right away. A
            // group without entries yields no combo box items in RatingVisualManager.RatingItems.
            this.RatingEntrys = new List<RatingEntry>();
            this.MediaType = MediaType;
            this.Locale = Locale;
        }
    }
}
