using Common.OfferClasses;
using DataModel.Offer_Data_Classes;

namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Lists the offers to tick for the product in ProductID. OK returns DialogResult.OK with the
    /// ticked offers' ids in OfferIDS.
    /// </summary>
    public partial class frmSelectOffer : Form
    {
        public frmSelectOffer()
        {
            InitializeComponent();
        }

        public int ProductID { get; set; }
        public List<int> OfferIDS { get; set; } = new List<int>();

        private async void frmSelectOffer_Load(object sender, EventArgs e)
        {
            // Any failure while loading is swallowed, leaving the list empty or part-filled with
            // no message.
            try
            {
                // Set before items are added so each OfferClass shows its OfferName.
                chkOffers.DisplayMember = "OfferName";
                foreach (OfferClass offer in await new OfferData().GetAllOffers())
                {
                    chkOffers.Items.Add(offer);
                }
            }
            catch
            {

            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only OfferClass items are added, so the cast holds. With nothing ticked, OfferIDS is
            // empty.
            OfferIDS = chkOffers.CheckedItems.Cast<OfferClass>().Select(o => o.OfferID).ToList();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
