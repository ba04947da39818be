/*
 * One measurement result: a list of element contents plus the time it was taken, with lookup by
 * element name and a deep copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataModel
{
    public class MeasureData:List<ElementContent> //保存一次测量的结果
    {
        public DateTime MeasureTime = new DateTime();
        /// <summary>
        /// Returns the first entry whose ElementName matches exactly, or null when none does or the
        /// list is empty; the inherited int indexer stays available.
        /// </summary>
        public ElementContent this[string elementName]
        {
            get
            {
                if (this.Count < 1)
                {
                    return null;

                }
                else
                {
                    foreach (ElementContent ec in this)
                    {
                        if (ec.ElementName == elementName)
                        {
                            return ec;
                        }
                    }
                    return null;
                }
            }
        }

        public MeasureData Copy()
        {
            // Each ElementContent is rebuilt, so editing contents in the copy leaves this result
            // unchanged.
            MeasureData mdata = new MeasureData();
            mdata.MeasureTime = this.MeasureTime;
            foreach (ElementContent data in this)
            {
                ElementContent ed = new ElementContent();
                ed.Content = data.Content;
                ed.ElementName = data.ElementName;
                mdata.Add(ed);
            }
            return mdata;
        }


    }
}
