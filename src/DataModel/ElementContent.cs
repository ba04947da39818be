/*
 * Pairs an element name with its measured content; MeasureData holds one such entry per element.
 */
namespace DataModel
{
    public class ElementContent
    {
        public string ElementName = "";
        public double Content = 0.0;

        public ElementContent() { }
        public ElementContent(string elementName, double content)
        {
            this.ElementName = elementName;
            this.Content = content;
        }
    }
}
