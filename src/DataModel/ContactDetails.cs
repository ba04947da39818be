/*
 * Holds a set of contact fields and a logo image, each read and written by field name. A new
 * record starts with empty text fields. The record describes itself through its owner when it has
 * one.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using System.Drawing;

namespace DataModel
{
    [RealisationOf("ContactDetails")]
	public class ContactDetails : DMObject
	{
        public string Phone
        {
            get { return GetAsString("Phone"); }
            set{SetValue("Phone", value);}
        }

        public string Fax
        {
            get { return GetAsString("Fax"); }
            set{SetValue("Fax", value);}
        }

        public string MailingAddress
        {
			get { return GetAsString("MailingAddress"); }
            set{SetValue("MailingAddress", value);}
        }

        public string eMail
        {
            get { return GetAsString("eMail"); }
            set { SetValue("eMail", value); }
        }

        public string WebSite
        {
            get { return GetAsString("WebSite"); }
            set { SetValue("WebSite", value); }
        }

        public Image LogoImage
        {
            get { return GetImage("LogoImage"); }
            set { SetValue("LogoImage", value); }
        }

		/// <summary>
		/// An owned record shows its owner's text, so a list of contacts reads like a list of their
		/// owners. An unowned record falls back to the name in its descriptor.
		/// </summary>
		public  override string ToString()
		{
			return Owner == null ? ((CustomDescription)Descriptor).Name : Owner.ToString();
		}

        /// <summary>
        /// The five text fields start as empty strings, not unset values, so string reads on a new
        /// record need no null handling. LogoImage is left as it is.
        /// </summary>
        protected override void  InternalFillNew()
        {
           Fax = "";
           Phone = "";
           eMail = "";
           WebSite = "";
           MailingAddress = "";
        }

        public ContactDetails(DMObjectList aList)
            : base(aList)
        {}

    }
}
