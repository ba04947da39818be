namespace Common.ShopInfoClasses
{
    public class ShopInfo
    {
        public string CompanyName { get; set; }
        public string Tel { get; set; }
        public string Tel2 { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public string Address { get; set; }
        public string WebAddress { get; set; }
        public string TaxNo { get; set; }
        public string Email { get; set; }
        public byte[] StoreImg { get; set; }
    }
}
