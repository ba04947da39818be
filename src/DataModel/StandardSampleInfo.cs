/*
 * Describes a standard sample by its element names, spectrum file and condition name;
 * StandardElements exposes a private list as an array.
 */
using System.Collections.Generic;
using System.Linq;

namespace DataModel
{
    public class StandardSampleInfo
    {
        private List<string> _StandardElements = new List<string>();
        public string[] StandardElements
        {
            get
            {
                // Each read returns a new array, so edits to it are not kept. The setter replaces
                // the list, clearing it for null or empty input.
                return this._StandardElements.ToArray();
            }
            set
            {
                this._StandardElements.Clear();
                if (value != null && value.Length >0)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        this._StandardElements.Add(value[i]);
                    }
                }
            }
        }
        public string StandardSpecFile = "";
        public string ConditionName = "";
    }
}
