namespace Print
{
    /// <summary>
    /// The verbs JsonHttpClient sends; each member's name goes on the wire as the HTTP method.
    /// </summary>
    public enum HttpMethode
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}
