namespace DataModel
{
    /// <summary>
    /// ServiceCall imports this class's static members; it calls none of them.
    /// </summary>
    public static class JsonClass
    {
    }

    /// <summary>
    /// The geocoding reply PostData reads: its results, each with the formatted address.
    /// </summary>
    public class Root
    {
        public List<Result> results { get; set; }
    }

    public class Result
    {
        public string formatted_address { get; set; }
    }
}
