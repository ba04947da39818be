using System.Collections.Generic;

namespace Kernel.Data.Exchange
{
    /// <summary>
    /// Answer of an object asked whether it matches an imported one.
    /// </summary>
    public enum MatchingResult { mrMatchFirst, mrOK, mrMatchLast, Yes, No, IfSame }

    /// <summary>
    /// Objects that decide themselves whether they match an imported object.
    /// </summary>
    public interface ICustomMatching
    {
        MatchingResult CanBeMatched(DMObject aObject, Import aImport);
    }

    /// <summary>
    /// Keeps which target object each source object was matched to.
    /// </summary>
    public class CustomChanger
    {
        private Dictionary<DMObject, DMObject> m_Matched = new Dictionary<DMObject, DMObject>();

        /// <summary>
        /// Target matched to aSource; null stays null, an unmatched object gives null.
        /// </summary>
        public DMObject GetMatchedObject(DMObject aSource)
        {
            DMObject res;
            return aSource != null && m_Matched.TryGetValue(aSource, out res) ? res : null;
        }

        protected void SetMatched(DMObject aSource, DMObject aTarget)
        {
            m_Matched[aSource] = aTarget;
        }
    }

    /// <summary>
    /// Import of objects into a list: each one is matched to an existing object of the target list.
    /// </summary>
    public class Import : CustomChanger
    {
        /// <summary>
        /// The target object matching aSource: an object that answers mrMatchFirst wins, then the
        /// first answering mrOK/Yes/IfSame, then one answering mrMatchLast; objects that can't
        /// decide match by the same ID.
        /// </summary>
        public DMObject Match(DMObject aSource, DMObjectList aTarget)
        {
            DMObject ok = null, last = null;
            foreach (DMObject o in aTarget)
            {
                ICustomMatching m = o as ICustomMatching;
                MatchingResult r = m != null ? m.CanBeMatched(aSource, this) : (o.ID == aSource.ID ? MatchingResult.Yes : MatchingResult.No);
                if (r == MatchingResult.mrMatchFirst) { ok = o; break; }
                if (ok == null && (r == MatchingResult.mrOK || r == MatchingResult.Yes || r == MatchingResult.IfSame)) ok = o;
                if (last == null && r == MatchingResult.mrMatchLast) last = o;
            }
            DMObject res = ok ?? last;
            if (res != null) SetMatched(aSource, res);
            return res;
        }
    }
}
