/*
 * Splits one line of a Freedb query reply into response code, category, disc id, artist and title
 * by walking space positions and the " / " separator. Both constructors run Parse and throw when
 * it reports failure; the second one lets the line be read without a leading response code.
 */
using System;

namespace Freedb {
  public class QueryResult
  {
    private string m_ResponseCode;
    private string m_Category;
    private string m_Discid;
    private string m_Artist;
    private string m_Title;

    public string ResponseCode { get { return m_ResponseCode; } set { m_ResponseCode = value; } }
    public string Category { get { return m_Category; } set { m_Category = value; } }
    public string Discid { get { return m_Discid; } set { m_Discid = value; } }
    public string Artist { get { return m_Artist; } set { m_Artist = value; } }
    public string Title { get { return m_Title; } set { m_Title = value; } }

    public QueryResult(string queryResult)
    {
      if (!Parse(queryResult,false)) { throw new Exception("Unable to Parse QueryResult. Input: " + queryResult); };
    }
    /// <summary>
    /// With multiMatchInput true, Parse treats the first token as the category, because those lines
    /// carry no response code.
    /// </summary>
    public QueryResult(string queryResult, bool multiMatchInput)
    {
      if (!Parse(queryResult, multiMatchInput)) { throw new Exception("Unable to Parse QueryResult. Input: " + queryResult); };
    }

    /// <summary>
    /// posBegin and posEnd step from space to space. In normal mode, "200 rock abc123 Artist /
    /// Title" gives code 200, category rock, disc id abc123, artist Artist and title Title. With
    /// match true, "rock abc123 Artist / Title" gives the same fields without a code. Input lacking
    /// the expected spaces makes Substring throw rather than return false.
    /// </summary>
    public bool Parse(string queryResult, bool match)
    {
      int posEnd = 0;
      int posBegin = queryResult.IndexOf(' ');
      if (!match)
      {
          m_ResponseCode = queryResult.Substring(0, posBegin);
          posBegin++;
          posEnd = queryResult.IndexOf(' ', posBegin);
      }
      else
      {
          posEnd = posBegin;
          posBegin = 0;
      }
      m_Category = queryResult.Substring(posBegin, posEnd - posBegin);
      posBegin = posEnd;
      posBegin++;
      posEnd = queryResult.IndexOf(' ', posBegin);
      m_Discid = queryResult.Substring(posBegin, posEnd - posBegin);
      posBegin = posEnd;
      posBegin++;

      posEnd = queryResult.IndexOf(" / ", posBegin) + 1;
      // The separator is " / ", so a slash inside the artist stays. The artist drops the character
      // before '/' and the title skips "/ ". For example, "AC/DC / Album" gives "AC/DC" and "Album".
      m_Artist = queryResult.Substring(posBegin, posEnd - posBegin - 1);
      posBegin = posEnd;
      posBegin += 2;
      m_Title = queryResult.Substring(posBegin);

      return true;
    }

    public override string ToString()
    {
        return this.m_Artist + ", " + this.m_Title;
    }
  }
}
