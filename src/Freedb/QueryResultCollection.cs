using System.Collections.ObjectModel;

namespace Freedb
{
    /// <summary>The discs a freedb query matched, as the user picks one of them.</summary>
    public class QueryResultCollection : Collection<QueryResult>
    {
    }
}
