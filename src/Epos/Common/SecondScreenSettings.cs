using System.ComponentModel.DataAnnotations;

namespace Common.SecondScreenSettings
{
    public class SecondScreen : Common.ValidatorClass.ValidatorBase
    {
        public int ID { get; set; }
        public string SlideText { get; set; }
        [Required(ErrorMessage = "Choose an image")]
        public byte[] Imagee { get; set; }
    }
}
