/*
 * Lets the user pick a colour and turns a colour's text form back into numbers. sendColor returns
 * the colour's Name, and ConvertColo parses the "Color [A=.., R=.., G=.., B=..]" text into an
 * array of four ints.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DataModel.Color_Picker_Data_Classes
{
    public static class ColorClass
    {
        public static string sendColor()
        {
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.AllowFullOpen = true;
                colorDialog.AnyColor = true;
                colorDialog.SolidColorOnly = false;
                colorDialog.Color = Color.Red;
                // The dialog result is not checked, so Cancel returns the preset red or whatever
                // was picked.
                colorDialog.ShowDialog();

                Color selectedColor = colorDialog.Color;
                // For a colour with no known name, Name is its ARGB value in hex, for example
                // "ff1a2b3c".
                return selectedColor.Name;
            }
        }

        public static int[] ConvertColo(string coll)
        {

            // For "Color [A=255, R=10, G=20, B=30]" the parts are "Color [A=255", " R=10", " G=20"
            // and " B=30]".
            string[] strArray = coll.Split(',');
            for (int i = 0; i < strArray.Length; ++i)
            {
                if (i == 0)
                {
                    // Removing "Color [A=" leaves "255"; the other parts drop their " X=" prefix,
                    // and the last also drops "]", giving [255,10,20,30].
                    strArray[i] = strArray[i].Remove(0, 9);
                }
                else if (i == 3)
                {
                    strArray[i] = strArray[i].Remove(0, 3);
                    strArray[i] = strArray[i].Remove(strArray[i].Length - 1, 1);
                }
                else
                {
                    strArray[i] = strArray[i].Remove(0, 3);
                }
            }

            // Text in any other shape, such as "Color [Red]", makes Remove or int.Parse throw.
            return Array.ConvertAll<string, int>(strArray, (Converter<string, int>)(s => int.Parse(s)));
        }
    }
}
