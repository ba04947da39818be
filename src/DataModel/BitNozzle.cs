/*
 * A nozzle record that exposes stored Size, Quantity and TFA values, computes TFA as
 * Area.Disk(Size) times Quantity, and builds a name from both.
 */
using System;
using Kernel.Data;
using Kernel.Global;
using Kernel.Description;
using CalcLibrary;

namespace DataModel
{
	[Kernel.RealisationOf("BitNozzle")]
	public class BitNozzle : DMObject
	{
		public BitNozzle(DMObjectList aList):base(aList)	{}
		public object GetTFA()
		{
			return Area.Disk(Size) * Quantity;
		}
		public double TFA
		{
			get{return GetDouble("TFA",true).Value;}
		}
		public double Size
		{
			get{return GetDouble("Size",true).Value;}
			set{SetValue("Size",value,true);}
		}
		public int Quantity
		{
			get{return GetInt32("Quantity",true).Value;}
			set{SetValue("Quantity",value,true);}
		}

		public object GetName()
		{
			// Quantity 3 with Size shown as "12" yields "3x12".
			return string.Format("{0}x{1}",this.Quantity,GetAsString("Size"));
		}

		public static string GetStringRepresentation(DMObjectList aList)
		{
			string ret=string.Empty;
			foreach(BitNozzle i in aList)
			{
				// The slash is added only once some text exists, so an empty list returns an empty
				// string.
				if(!ret.Equals(string.Empty))ret+="/";
				ret+=i.ToString();
			}
			return ret;
		}
	}
}
