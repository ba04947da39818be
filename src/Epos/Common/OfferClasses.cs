namespace Common.OfferClasses
{
    public class OfferDetails
    {
        public int ID { get; set; }
        public int OfferID { get; set; }
    }
}
