namespace Common.Product_Category_Classes
{
    public class PageClass
    {
        public int ID { get; set; }
        public int PageIndex { get; set; }
        public int CategoryID { get; set; }
        public string PageName { get; set; }
    }
}
