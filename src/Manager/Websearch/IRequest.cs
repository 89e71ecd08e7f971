namespace MediaBase.Manager.Websearch
{
    using System.Collections.Generic;
    using MediaBase.Data;

    /// <summary>
    /// A web source that the web search asks: a title search, for sources with HAS_VERSIONS a
    /// search of the versions of one title, and the look-up that fills an entry from a result id.
    /// </summary>
    public interface IRequest
    {
        string SEARCH_NAME { get; }

        bool HAS_VERSIONS { get; }

        List<NameIdContainer> ItemSearch(string keywords);

        List<NameIdContainer> VersionSearch(string id);

        void ClearSearchBuffer();

        Book ItemLookUp(Book book, string id);

        Movie ItemLookUp(Movie movie, string id);

        Music ItemLookUp(Music music, string id);

        Game ItemLookUp(Game game, string id);

        Software ItemLookUp(Software software, string id);
    }

    /// <summary>One search result: the title shown and the id its look-up takes.</summary>
    public class NameIdContainer
    {
        public string Title { get; set; }

        public string Id { get; set; }
    }

    /// <summary>A similar product: its page, title, price and picture.</summary>
    public class RecommendationContainer
    {
        public string URL { get; set; }

        public string Title { get; set; }

        public string Price { get; set; }

        public byte[] Image { get; set; }
    }
}
