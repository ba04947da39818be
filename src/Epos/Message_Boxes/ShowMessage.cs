using DataModel.DialogBoxes_Classes;

namespace DataModel.Message_Boxes
{
    public static class ShowMessage
    {
        /// <summary>
        /// Shows the text in the till's OK box, modal over the given form.
        /// </summary>
        public static void Message(string _Message, Form _Parent)
        {
            using (Form_OK frm = new Form_OK())
            {
                frm.lblMessage = _Message;
                frm.ShowDialog(_Parent);
            }
        }
    }
}
