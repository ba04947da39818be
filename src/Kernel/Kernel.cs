using System;

namespace Kernel
{
    /// <summary>
    /// Binds a class to a code of the model description: an object type, a relationship (link or
    /// calculated list) or a business rule. One class may realise several codes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class RealisationOfAttribute : System.Attribute
    {
        private string m_Code;

        public string Code { get { return m_Code; } }

        public RealisationOfAttribute(string aCode)
        {
            m_Code = aCode;
        }
    }

    /// <summary>
    /// Small numeric helpers of the kernel.
    /// </summary>
    public static class Calculator
    {
        /// <summary>
        /// Next multiple of aStep strictly above aValue: (0, 50) gives 50, (1230, 50) gives 1250,
        /// (1250, 50) gives 1300.
        /// </summary>
        public static double GetNextGridValue(double aValue, double aStep)
        {
            return (Math.Floor(aValue / aStep) + 1) * aStep;
        }
    }
}
