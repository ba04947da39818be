namespace Common.VoucherClasses
{
    public class Voucher
    {
        public int ID { get; set; }
    }
}
