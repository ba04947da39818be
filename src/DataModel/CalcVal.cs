using System;
using Kernel.Data;

namespace DataModel
{
    /// <summary>
    /// A calculated value of an object: the procedure's result, or the exception it threw, is kept
    /// until the data manager's modification counter changes.
    /// </summary>
    public class CalcVal
    {
        private DMObject Owner;
        private CalcValueProc Proc;
        private int DMLastModification = -1;
        private object Value;
        private Exception Error;

        public object GetCalcValue()
        {
            int lastModification = Owner.List.DataManager.LastModification;
            if (lastModification != DMLastModification)
            {
                try
                {
                    Value = Proc();
                    Error = null;
                }
                catch (Exception e)
                {
                    Value = null;
                    Error = e;
                }
                DMLastModification = lastModification;
            }
            if (Error != null)
                throw Error;
            return Value;
        }

        public CalcVal(DMObject aOwner, CalcValueProc aProc)
        {
            Owner = aOwner;
            Proc = aProc;
        }
    }
}
