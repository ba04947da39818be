/*
 * Looks up a UK postcode over HTTP and asks the user for a door number to build an address line.
 * GetAddress reads the lookup URL from settings, fetches the JSON through WebRequest, and shows a
 * modal dialog for each returned result.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common;
using DataModel.DialogBoxes_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using Newtonsoft.Json;

namespace DataModel;
public static class PostData
{
    public static async Task<string> WebRequest(string URL)
    {
        using HttpClient client = new();
        HttpResponseMessage response = await client.GetAsync(URL);
        string streamReader = await response.Content.ReadAsStringAsync();
        return streamReader;
    }

    public static async Task<string> GetAddress(string _postcode, string _Api, Form _parent)
    {
        string retAdd = string.Empty;
        try
        {
            if (string.IsNullOrWhiteSpace(_postcode))
            {
                retAdd = string.Empty;
            }
            if (_postcode != string.Empty)
            {
                // Spaces in the postcode become %20 and the country component is fixed to UK. The
                // reply is deserialized into Root.
                Root root = JsonConvert.DeserializeObject<Root>(await WebRequest(new ReadWriteData().Read("GeocodeUrl", "GeocodeUrl") + "?components=postal_code:" + _postcode?.Replace(" ", "%20") + "|country:UK&key=" + _Api));
                foreach (Result _r in root.results)
                {
                    using (Form_Qty f = new Form_Qty())
                    {
                        f.label1.Text = "Door Number";
                        f.ShowDialog(_parent);
                        if (f.Sendpara == true)
                        {
                            // Each result overwrites retAdd, so with several results only the last
                            // dialog's answer is returned, and cancelling it gives an empty
                            // string.
                            retAdd = f.Qty + " " + _r.formatted_address;
                        }
                        else
                        {
                            retAdd = string.Empty;
                        }
                    }
                }
            }
            else
            {
                retAdd = string.Empty;
            }
            return retAdd;
        }
        catch (Exception e)
        {
            // The error text is shown over the parent form, and the method then returns an empty
            // string.
            MessageBox.Show(_parent, e.Message);
        }
        return retAdd = string.Empty;
    }
}
