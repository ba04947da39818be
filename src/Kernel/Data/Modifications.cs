using System.Collections.Generic;
using Kernel.Description;

namespace Kernel.Data
{
    /// <summary>
    /// One logged change of the data; it can undo itself.
    /// </summary>
    public abstract class CustomModification
    {
        private DMObject m_Object;

        public DMObject Object { get { return m_Object; } }

        /// <summary>
        /// Internal, so only the kernel itself replays undo, through ModificationList.
        /// </summary>
        internal abstract void Undo();

        protected CustomModification(DMObject aObject)
        {
            m_Object = aObject;
        }
    }

    public class ValueChanged : CustomModification
    {
        private Attribute m_Desciptor;
        private object m_OldValue;

        public Attribute Desciptor { get { return m_Desciptor; } }

        internal override void Undo()
        {
            // m_OldValue is the value held before the change, put back through RestoreValue.
            Object.RestoreValue(m_Desciptor, m_OldValue);
        }

        public ValueChanged(DMObject aObject, Attribute aDescriptor, object aOldValue) : base(aObject)
        {
            m_Desciptor = aDescriptor;
            m_OldValue = aOldValue;
        }
    }

    public class LinkChanged : CustomModification
    {
        private DMLink m_Link;
        private DMObject m_OldValue;

        internal override void Undo()
        {
            m_Link.Restore(m_OldValue);
        }

        /// <summary>
        /// Object is the link's owner, not the old target.
        /// </summary>
        public LinkChanged(DMLink aLink, DMObject aOldValue) : base(aLink.Owner)
        {
            m_Link = aLink;
            m_OldValue = aOldValue;
        }
    }

    public class ObjectCreated : CustomModification
    {
        private int m_Index;

        internal override void Undo()
        {
            // Created and deleted differ only in the flag passed to Restore: false here, true for
            // a deletion.
            Object.List.Restore(m_Index, Object, false);
        }

        public ObjectCreated(DMObject aObject, int aIndex) : base(aObject) { m_Index = aIndex; }
    }

    public class ObjectDeleted : CustomModification
    {
        private int m_Index;

        internal override void Undo()
        {
            Object.List.Restore(m_Index, Object, true);
        }

        public ObjectDeleted(DMObject aObject, int aIndex) : base(aObject) { m_Index = aIndex; }
    }

    /// <summary>
    /// Several modifications taken as one step.
    /// </summary>
    public class ModificationGroup : CustomModification
    {
        private string m_Caption;
        private List<CustomModification> m_Items;

        public string Caption { get { return m_Caption; } }

        internal override void Undo()
        {
            // Undone last to first, so later changes are reverted before the earlier ones they
            // followed.
            for (int i = m_Items.Count - 1; i >= 0; i--) m_Items[i].Undo();
        }

        public ModificationGroup(string aCaption, List<CustomModification> aItems)
            : base(aItems.Count > 0 ? aItems[0].Object : null)
        {
            m_Caption = aCaption;
            m_Items = aItems;
        }
    }

    /// <summary>
    /// Undo log of a data manager.
    /// </summary>
    public class ModificationList
    {
        private DataManager m_DataManager;
        private List<CustomModification> m_Items = new List<CustomModification>();

        public int Count { get { return m_Items.Count; } }

        internal void Add(CustomModification aModification)
        {
            m_Items.Add(aModification);
        }

        /// <summary>
        /// Joins the modifications from aFromPos on into one group.
        /// </summary>
        public void MarkAsGroup(int aFromPos, string aCaption)
        {
            // aFromPos must lie in 0..Count or GetRange throws. With 5 items and aFromPos 2, items
            // 2 to 4 become one group and Count becomes 3; aFromPos equal to Count adds an empty
            // group.
            List<CustomModification> items = m_Items.GetRange(aFromPos, m_Items.Count - aFromPos);
            m_Items.RemoveRange(aFromPos, items.Count);
            m_Items.Add(new ModificationGroup(aCaption, items));
        }

        /// <summary>
        /// Undoes the modifications from the end back to aPos.
        /// </summary>
        public void UndoTo(int aPos)
        {
            // Runs from the end down so RemoveAt never shifts an index still to visit; aPos at or
            // above Count undoes nothing.
            for (int i = m_Items.Count - 1; i >= aPos; i--)
            {
                m_Items[i].Undo();
                m_Items.RemoveAt(i);
            }
            // Touch runs even when nothing was undone.
            m_DataManager.Touch();
        }

        public ModificationList(DataManager aDataManager)
        {
            m_DataManager = aDataManager;
        }
    }
}
