using System.Collections.Generic;
using Kernel.Description;

namespace Kernel.Data
{
    /// <summary>
    /// Link of an object to one object of the target type.
    /// </summary>
    public class DMLink
    {
        private DMObject m_Owner;
        private RelationShip m_Descriptor;
        private DMObject m_Object;

        public DMObject Owner { get { return m_Owner; } }
        public RelationShip Descriptor { get { return m_Descriptor; } }

        /// <summary>
        /// The linked object. Setting it calls OnLinkChanged, which may refuse the change by throwing.
        /// </summary>
        public DMObject Object
        {
            get { return GetObject(); }
            set
            {
                DMObject old = m_Object;
                if (old == value) return;
                ModificationList mods = m_Owner.DataManager.Modifications;
                int pos = mods.Count;
                StoreObject(value);
                try
                {
                    OnLinkChanged(old);
                }
                catch
                {
                    if (mods.Count > pos) mods.UndoTo(pos);
                    else m_Object = old;
                    throw;
                }
            }
        }

        /// <summary>ID of the linked object, -1 when empty.</summary>
        public long ObjectID
        {
            get
            {
                DMObject o = Object;
                return o == null ? -1 : o.ID;
            }
        }

        internal void StoreObject(DMObject aObject)
        {
            if (m_Object == aObject) return;
            DMObject old = m_Object;
            m_Object = aObject;
            m_Owner.DataManager.Modified(new LinkChanged(this, old));
        }

        internal void Restore(DMObject aObject)
        {
            m_Object = aObject;
        }

        /// <summary>
        /// The target; a calculated link computes it.
        /// </summary>
        protected internal virtual DMObject GetObject()
        {
            return m_Object;
        }

        /// <summary>
        /// Candidates: the root list named by the relationship; without one, the nearest owned
        /// list of the target type, held by an owner up the chain or else by an object the owner
        /// links to.
        /// </summary>
        public virtual DMObjectList GetList()
        {
            if (!string.IsNullOrEmpty(m_Descriptor.ListCode))
                return m_Owner.DataManager.GetObjects(m_Descriptor.ListCode);
            if (m_Descriptor.Entity == null) return null;
            for (DMObject o = m_Owner; o != null; o = o.Owner)
            {
                DMObjectList res = FindChilds(o);
                if (res != null) return res;
            }
            foreach (RelationShip rs in m_Owner.Descriptor.Links)
            {
                DMObject o = rs == m_Descriptor ? null : m_Owner.GetLink(rs).Object;
                DMObjectList res = o == null ? null : FindChilds(o);
                if (res != null) return res;
            }
            return null;
        }

        private DMObjectList FindChilds(DMObject aObject)
        {
            foreach (RelationShip rs in aObject.Descriptor.RelationShips)
                if (rs.Kind == RelationShipKind.Childs && rs.Entity == m_Descriptor.Entity)
                    return aObject.Childs(rs.Code);
            return null;
        }

        /// <summary>
        /// The candidates this link can take.
        /// </summary>
        public DMObject[] GetVariants()
        {
            List<DMObject> res = new List<DMObject>();
            DMObjectList list = GetList();
            if (list != null)
                foreach (DMObject o in list)
                    if (CanBeUsed(o)) res.Add(o);
            return res.ToArray();
        }

        /// <summary>
        /// A candidate is usable when the link accepts it and no owner up the chain refuses it.
        /// </summary>
        public bool CanBeUsed(DMObject aObject)
        {
            if (!InternalCanBeUsed(aObject)) return false;
            for (DMObject o = m_Owner; o != null; o = o.Owner)
                if (!o.CanBeUsed(this, aObject)) return false;
            return true;
        }

        protected internal virtual bool InternalCanBeUsed(DMObject aObject)
        {
            return m_Descriptor.Entity == null || aObject.Descriptor == m_Descriptor.Entity;
        }

        protected internal virtual void OnLinkChanged(DMObject aOldValue) { }

        /// <summary>
        /// Why no target was found ("" when there is nothing to tell).
        /// </summary>
        public virtual string GetErrorObjectSearching()
        {
            return string.Empty;
        }

        public DMLink(DMObject aOwner, RelationShip aDescriptor)
        {
            m_Owner = aOwner;
            m_Descriptor = aDescriptor;
        }
    }
}
