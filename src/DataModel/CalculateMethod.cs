/*
 * Holds one calculation method: an ID, a unitary flag and value, a description, an array of
 * ElementInfo entries looked up by caption, and a private list of SampleRecordInfo records.
 * Identity rests on ID alone, which both CompareTo and Equals use, so sorting and list searches
 * treat two methods with the same ID as the same method. Records enter through the SampleDatas
 * setter or AddSampleRecordInfoData, which keeps at most one record per element and sample name
 * pair. They leave through the two delete methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataModel
{
    public class CalculateMethod :IComparable<CalculateMethod>,IEquatable<CalculateMethod>
    {
        public int ID;
        public bool IfUnitary = false;
        public double UnitaryValue = 0.0;        
        public string Desc = "";
        public ElementInfo[] Elements = null;

        /// <summary>
        /// 元素副本
        /// </summary>
        /// <returns></returns>
        public ElementInfo[] ElementsCopy()
        {
            if (this.Elements != null)
            {
                // Builds new ElementInfo objects rather than copying references, so edits to the
                // copy leave this method's Elements untouched; only Caption and Content are
                // carried across. A null Elements gives null back.
                ElementInfo[] novelElements = new ElementInfo[this.Elements.Length];
                for (int i = 0; i < novelElements.Length; i++)
                {
                    novelElements[i] = new ElementInfo();
                    novelElements[i].Caption = this.Elements[i].Caption;
                    novelElements[i].Content = this.Elements[i].Content;
                }
                return novelElements;
            }
            return null;
        }

        /// <summary>
        /// Linear search by exact Caption; the first match wins, and null comes back when nothing
        /// matches or Elements is null or empty.
        /// </summary>
        public ElementInfo this[string s]
        {
            get
            {
                if (this.Elements == null || this.Elements.Length < 1)
                {
                    return null;
                }
                for (int i = 0; i < this.Elements.Length; i++)
                {
                    if (this.Elements[i].Caption == s)
                    {
                        return this.Elements[i];
                    }
                }
                return null;
            }
        }
        private List<SampleRecordInfo> _SampleDatas = new List<SampleRecordInfo>();
        public SampleRecordInfo[] SampleDatas
        {
            get
            {
                // Returns a new array on each read, so changing its slots does not change the
                // stored records; use the setter or the add and delete methods instead.
                return _SampleDatas.ToArray();
            }
            set 
            {
                // Replaces the whole list, and null or an empty array leaves it empty. Unlike
                // AddSampleRecordInfoData, no duplicate check is made here.
                this._SampleDatas.Clear();
                if (value != null && value.Length > 0)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        this._SampleDatas.Add(value[i]);
                    }
                }
            }
        }

        public void AddSampleRecordInfoData(SampleRecordInfo sampleInfo)
        {
            bool ifHasSampleData = false;
            for (int i = 0; i < this._SampleDatas.Count; i++)
            {
                // A record already present for the same ElementName and SampleName keeps its
                // place, and the new one is dropped.
                if (this._SampleDatas[i].ElementName == sampleInfo.ElementName && this._SampleDatas[i].SampleName == sampleInfo.SampleName)
                {
                    ifHasSampleData = true;
                    break;
                }
            }
            if (!ifHasSampleData)
            {
                this._SampleDatas.Add(sampleInfo);
            }
        }

        public void DeleteSampleRecordBySampleName(string sampleName)
        {
            for (int i = 0; i < this._SampleDatas.Count; i++)
            {
                if (this._SampleDatas[i].SampleName == sampleName)
                {
                    this._SampleDatas.RemoveAt(i);
                    // Steps back after removing so the record that shifted into slot i is tested
                    // too; with names A, A, B and sampleName A, both A records go and B stays.
                    i--;
                }
            }
        }

        public void DeleteSampleRecordByElementName(string element)
        {
            for (int i = 0; i < this._SampleDatas.Count; i++)
            {
                if (this._SampleDatas[i].ElementName == element)
                {
                    this._SampleDatas.RemoveAt(i);
                    // Same step-back as in DeleteSampleRecordBySampleName, so adjacent matches are
                    // all removed.
                    i--;
                }
            }
        }

        #region IComparable<CalculateMethod> 成员

        public int CompareTo(CalculateMethod other)
        {
            if (other == null)
            {
                // Any method sorts after null.
                return 1;
            }
            return this.ID.CompareTo(other.ID);
        }

        #endregion

        #region IEquatable<CalculateMethod> 成员

        public bool Equals(CalculateMethod other)
        {
            if (other != null)
            {
                return this.ID.Equals(other.ID);
            }
            return false;
        }

        #endregion
    }
}
