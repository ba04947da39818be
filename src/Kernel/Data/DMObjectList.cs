using System;
using System.Collections;
using System.Collections.Generic;
using Kernel.Description;

namespace Kernel.Data
{
    /// <summary>
    /// Ordered list of the objects of one relationship of an owner, or of one root list.
    /// </summary>
    public class DMObjectList : IEnumerable
    {
        private DataManager m_DataManager;
        private DMObject m_Owner;
        private RelationShip m_Descriptor;
        private List<DMObject> m_Items = new List<DMObject>();

        public DataManager DataManager { get { return m_DataManager; } }
        public DMObject Owner { get { return m_Owner; } }
        public RelationShip Descriptor { get { return m_Descriptor; } }

        /// <summary>
        /// Called before every read; a calculated list fills itself here.
        /// </summary>
        protected virtual void CheckData() { }

        /// <summary>
        /// Makes sure the list holds its data.
        /// </summary>
        public void ReadData()
        {
            CheckData();
        }

        public int Count { get { CheckData(); return m_Items.Count; } }

        public DMObject this[int aIndex] { get { CheckData(); return m_Items[aIndex]; } }

        public DMObject First { get { CheckData(); return m_Items.Count > 0 ? m_Items[0] : null; } }

        public DMObject Last { get { CheckData(); return m_Items.Count > 0 ? m_Items[m_Items.Count - 1] : null; } }

        public DMObject GetObject(long aID)
        {
            CheckData();
            return m_Items.Find(o => o.ID == aID);
        }

        /// <summary>
        /// The objects in ascending order (DMObject.CompareTo).
        /// </summary>
        public IList<DMObject> GetList()
        {
            CheckData();
            List<DMObject> res = new List<DMObject>(m_Items);
            res.Sort((a, b) => a.CompareTo(b));
            return res;
        }

        public DMObject New()
        {
            return New(m_Items.Count);
        }

        /// <summary>
        /// Creates an object at aIndex, fills it (InternalFillNew) and lets the owner fill its new
        /// child (InternalFillNewChild); the object is New while it is being filled. The rules
        /// attached to the list are checked first; a failing fill undoes the creation.
        /// </summary>
        public DMObject New(int aIndex)
        {
            foreach (AttachedBusinessRule abr in m_Descriptor.AttachedBusinessRules)
                if (!abr.BusinessRule.GetRealisation().Check(abr.BusinessRule, this))
                    throw new ObjectListCustomException(this, abr.BusinessRule.GetRealisation().GetMessage(abr.BusinessRule, this));
            ModificationList mods = m_DataManager.Modifications;
            int pos = mods.Count;
            DMObject res = null;
            try
            {
                res = Create(aIndex);
                res.InternalFillNew();
                if (m_Owner != null) m_Owner.InternalFillNewChild(res);
            }
            catch
            {
                if (mods.Count > pos) mods.UndoTo(pos);
                else Remove(res);
                throw;
            }
            res.Status = eObjectStatus.Stored;
            return res;
        }

        /// <summary>
        /// Creates an object of the item type without the filling hooks, with the one object of
        /// each of its single child lists.
        /// </summary>
        internal DMObject Create(int aIndex)
        {
            DMObject res = m_DataManager.CreateObject(this);
            res.ID = m_DataManager.NewID();
            Insert(aIndex, res);
            foreach (RelationShip rs in res.Descriptor.RelationShips)
                if (rs.Single) res.Childs(rs.Code).New();
            return res;
        }

        public void Clear()
        {
            for (int i = m_Items.Count - 1; i >= 0; i--) Remove(m_Items[i]);
        }

        /// <summary>
        /// Sum of the source values (base units) of an attribute.
        /// </summary>
        public double SumDouble(string aCode)
        {
            return SumDouble(aCode, true);
        }

        public double SumDouble(string aCode, bool aSource)
        {
            return SumDouble(aCode, 0, Count - 1, aSource, false);
        }

        /// <summary>
        /// Sum of an attribute over the objects aFrom..aTo; an empty value counts as 0 unless aStrict.
        /// </summary>
        public double SumDouble(string aCode, int aFrom, int aTo, bool aSource, bool aStrict)
        {
            double res = 0;
            for (int i = aFrom; i <= aTo; i++)
            {
                DMObject o = this[i];
                if (aStrict) ObjectValueIsNullException.Check(o, aCode);
                res += o.GetDouble(aCode, aSource) ?? 0;
            }
            return res;
        }

        /// <summary>
        /// Appends a copy of every object to aTarget.
        /// </summary>
        public void CopyTo(DMObjectList aTarget, bool aDeep)
        {
            foreach (DMObject o in this)
                aTarget.AddCopy(o, aDeep);
        }

        internal void AddCopy(DMObject aSource, bool aDeep)
        {
            DMObject res = Create(m_Items.Count);
            aSource.CopyTo(res, aDeep);
            res.Status = eObjectStatus.Stored;
        }

        public IEnumerator GetEnumerator()
        {
            CheckData();
            return m_Items.ToArray().GetEnumerator();
        }

        internal int InnerCount { get { return m_Items.Count; } }

        internal int IndexOf(DMObject aObject)
        {
            return m_Items.IndexOf(aObject);
        }

        internal void Insert(int aIndex, DMObject aObject)
        {
            m_Items.Insert(aIndex, aObject);
            m_DataManager.Modified(new ObjectCreated(aObject, aIndex));
        }

        internal void Remove(DMObject aObject)
        {
            int index = m_Items.IndexOf(aObject);
            if (index < 0) return;
            m_Items.RemoveAt(index);
            m_DataManager.Modified(new ObjectDeleted(aObject, index));
        }

        /// <summary>
        /// Puts an object back (undo), without logging.
        /// </summary>
        internal void Restore(int aIndex, DMObject aObject, bool aAdd)
        {
            if (aAdd) m_Items.Insert(Math.Min(aIndex, m_Items.Count), aObject);
            else m_Items.Remove(aObject);
        }

        public DMObjectList(DataManager aDataManager, DMObject aOwner, RelationShip aDescriptor)
        {
            m_DataManager = aDataManager;
            m_Owner = aOwner;
            m_Descriptor = aDescriptor;
        }
    }

    /// <summary>
    /// Calculated child list: filled by InternalCalculate when read after the data changed. A
    /// list read while it calculates gives its rows as they are; a failure is kept in Exception.
    /// </summary>
    public class DMCalcObjectList : DMObjectList
    {
        private int m_CalcModification = -1;
        private bool m_Calculating;

        public CalcObjectListException Exception { get; set; }

        /// <summary>
        /// Message of the last calculation's failure, "" when it succeeded.
        /// </summary>
        public string Error
        {
            get
            {
                CheckData();
                return Exception == null ? string.Empty : Exception.Message;
            }
        }

        /// <summary>
        /// Rows of the previous calculation are removed first.
        /// </summary>
        public virtual bool ClearOld { get { return true; } }

        /// <summary>
        /// True when the data changed since the last calculation.
        /// </summary>
        protected internal virtual bool Recalculate()
        {
            return m_CalcModification != DataManager.LastModification;
        }

        protected internal virtual void InternalCalculate() { }

        protected override void CheckData()
        {
            if (m_Calculating) return;
            // Recalculate may read the list itself: it sees the rows as they are.
            m_Calculating = true;
            bool recalculate;
            try { recalculate = Recalculate(); }
            finally { m_Calculating = false; }
            if (!recalculate) return;
            try { Calculate(); }
            catch (CalcObjectListException) { }
        }

        /// <summary>
        /// Calculates the list now; a failure is kept in Exception and thrown as CalcObjectListException.
        /// </summary>
        public void Calculate()
        {
            if (m_Calculating) return;
            m_Calculating = true;
            DataManager.BeginCalculation();
            try
            {
                m_CalcModification = DataManager.LastModification;
                Exception = null;
                if (ClearOld) Clear();
                InternalCalculate();
            }
            catch (Exception e)
            {
                Exception = new CalcObjectListException(this, e);
                throw Exception;
            }
            finally
            {
                DataManager.EndCalculation();
                m_Calculating = false;
            }
        }

        public DMCalcObjectList(DataManager aDataManager, DMObject aOwner, RelationShip aDescriptor)
            : base(aDataManager, aOwner, aDescriptor)
        {
        }
    }
}
