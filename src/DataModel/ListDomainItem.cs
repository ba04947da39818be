/*
 * Holds one list-domain entry (ids, caption, value, comments) with an integer state that decides
 * whether SaveInfo emits it as an XML element. Changing Caption, Value or Comments asks the State
 * setter for state 2, but the setter accepts only some transitions. InitFinished and Copy write
 * the state field directly, bypassing those rules.
 */
using System.Xml;

namespace DataModel
{
    public class ListDomainItem
    {
        private string listDomainId;

        public string ListDomainId
        {
            get { return this.listDomainId; }
            set { this.listDomainId = value; }
        }

        private string id;

        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
		
		private int state = 1;

        public int State
        {
            get
            {
                return this.state;
            }
            // Equal values are ignored. From 1, only 3 is accepted, and it is stored as 4. From 0
            // or 2, any value is taken. From any other state nothing changes. Example: a new item
            // (state 1) whose Caption changes stays at 1, while one initialised to 0 moves to 2.
            set
            {
                if (this.state == value)
                {
                    return;
                }
                if (this.state == 1 && value == 3)
                {
                    this.state = 4;
                }
                else if (this.state == 0 || this.state == 2)
                {
                    this.state = value;
                }
            }
        }

        /// <summary>
        /// Writes the state without the transition checks the State setter applies.
        /// </summary>
        public void InitFinished(int sta)
        {
            this.state = sta;
        }

		private string caption;

		public string Caption
		{
			get { return this.caption; }
            set
            {
                if (this.caption == value)
                {
                    return;
                }
                this.caption = value;
                this.State = 2;
            }
		}

        private string value;

        public string Value
        {
            get { return this.value; }
            set
            {
                if (this.value == value)
                {
                    return;
                }
                this.value = value;
                this.State = 2;
            }
        }

        private string comments;

        public string Comments
        {
            get { return this.comments; }
            set 
            {
                if (this.comments == value)
                {
                    return;
                }
                this.comments = value;
                this.State = 2;
            }
        }

        public ListDomainItem()
            : base()
        {
            this.state = 1;
        }

        public XmlNode SaveInfo(XmlDocument doc)
        {
            // States 0 and 4 produce no element, so callers must handle a null result.
            if (this.State == 0 || this.State == 4)
            {
                return null;
            }

            XmlNode tmpNode = doc.CreateElement("listdomainitem");

            // The list domain id is stored under the attribute name ybz.
            XmlAttribute attrTmp = doc.CreateAttribute("ybz");
            attrTmp.Value = this.listDomainId;
            tmpNode.Attributes.Append(attrTmp);

            XmlAttribute attrTmp2 = doc.CreateAttribute("id");
            attrTmp2.Value = this.id;
            tmpNode.Attributes.Append(attrTmp2);

            XmlAttribute attrTmp3 = doc.CreateAttribute("caption");
            attrTmp3.Value = this.caption;
            tmpNode.Attributes.Append(attrTmp3);

            XmlAttribute attrTmp4 = doc.CreateAttribute("domain_value");
            attrTmp4.Value = this.Value;
            tmpNode.Attributes.Append(attrTmp4);

            XmlAttribute attrTmp5 = doc.CreateAttribute("description");
            attrTmp5.Value = this.Comments;
            tmpNode.Attributes.Append(attrTmp5);

            XmlAttribute attrTmp6 = doc.CreateAttribute("state");
            // Reads the field, so the raw state number is written as-is.
            attrTmp6.Value = this.state.ToString();
            tmpNode.Attributes.Append(attrTmp6);


            return tmpNode;
        }

        public ListDomainItem Copy()
        {
            ListDomainItem item = new ListDomainItem();
            DataSource.CopyValue(this, item);
            // Runs after CopyValue, so the copy ends with this item's state whatever the setters
            // did during copying.
            item.InitFinished(this.state);
            return item;
        }

    }
}
