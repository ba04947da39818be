namespace Common.OfferClasses
{
    /// <summary>
    /// Carries an OfferID alongside its own ID. Nothing here checks that the offer exists.
    /// </summary>
    public class OfferDetails
    {
        public int ID { get; set; }
        public int OfferID { get; set; }
    }

    public class OfferClass
    {
        public int OfferID { get; set; }
        public string OfferName { get; set; }
    }
}
