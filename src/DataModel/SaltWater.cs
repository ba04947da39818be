/*
 * Formula objects for two brines, each keyed by a stored percentage value. Polynomials in that
 * value give specific gravity, correction factor and activity. The concentration feeds the
 * chloride or sodium, initial water and LbsSaltWater results. The concentration methods read the
 * stored SpGravity property and do not call GetSpGravity, so they use whatever gravity is already
 * stored.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Global;
using Core = Kernel;

namespace DataModel
{
	[RealisationOf("SodiumChloride")]
	public class SodiumChloride: DMObject
	{
		#region Source
		public object GetNaClConc()
		{
			// NaClPW 10 with a stored SpGravity of 1.07 gives 10*10*1000*1.07 = 107000.
			return sNaClPW*10*1000*SpGravity;
		}

		public object GetSpGravity()
		{
			return 1.000029+0.007077645*sNaClPW+1.569988E-05*Math.Pow(sNaClPW,2)+1.69733E-07*Math.Pow(sNaClPW,3)+3.672277E-09*Math.Pow(sNaClPW,4);
		}

		public object GetInitialH2O()
		{
			// Dividing 1000 by the correction factor gives back its inner polynomial, for example
			// 1000.045 at NaClPW 0.
			return 1000/(Double)GetCorrFactor();
		}

		public object GetDensity()
		{
			return SpGravity*8.33*119.826427;
		}

		public object GetCorrFactor()
		{
			return 1000/(1000.045-2.912807*sNaClPW-0.05641102*Math.Pow(sNaClPW,2)+7.858408E-05*Math.Pow(sNaClPW,3));
		}

		public object GetChlorides()
		{
			return (Double)GetNaClConc()*0.606628;
		}

		public object GetActivity()
		{
			return 1-0.00557492*sNaClPW-6.37742E-05*Math.Pow(sNaClPW,2)-3.00152E-06*Math.Pow(sNaClPW,3);
		}

		public object GetLbsSaltWater()
		{
			return (Double)GetNaClConc()*(Double)GetCorrFactor()*0.001;
		}
		#endregion
		public double sNaClPW
		{
			get{return GetDouble("NaClPW",true).Value;}
			set{SetValue("NaClPW",value,true);}
		}

		public double SpGravity
		{
			get{return GetDouble("SpGravity",true).Value;}
		}

		public SodiumChloride(DMObjectList aList):base(aList)	{}
	}

	[RealisationOf("SodiumFormate")]
	public class SodiumFormate: DMObject
	{
		#region Source
		public object GetHCOONaConc()
		{
			return sHCOONaPW*10*1000*SpGravity;
		}

		public object GetSpGravity()
		{
			return 1+0.00470175*sHCOONaPW+0.000214101*Math.Pow(sHCOONaPW,2)-1.21139E-05*Math.Pow(sHCOONaPW,3)+3.29461E-07*Math.Pow(sHCOONaPW,4)-3.15458E-09*Math.Pow(sHCOONaPW,5);
		}

		public object GetInitialH2O()
		{
			// Subtracts the concentration over 1000 from SpGravity*1000 and divides by 0.9982;
			// GetCorrFactor and GetLbsSaltWater are both built on this value.
			return (SpGravity*1000-(Double)GetHCOONaConc()/1000)/0.9982;
		}

		public object GetDensity()
		{
			return SpGravity*8.33*119.826427;
		}

		public object GetCorrFactor()
		{
			return 1000/(Double)GetInitialH2O();
		}

		public object GetSodium()
		{
			return 0.3380351418908984*(Double)GetHCOONaConc();
		}

		public object GetActivity()
		{
			// Unlike the sodium chloride activity, this polynomial runs on SpGravity, not on the
			// percentage.
			return 1+96.2569*SpGravity-333.241*Math.Pow(SpGravity,2)+433.114*Math.Pow(SpGravity,3)-250.17*Math.Pow(SpGravity,4)+54.039*Math.Pow(SpGravity,5);
		}

		public object GetLbsSaltWater()
		{
			return (Double)GetHCOONaConc()*(Double)GetCorrFactor()*0.001;
		}
		#endregion
		public double sHCOONaPW
		{
			get{return GetDouble("HCOONaPW",true).Value;}
			set{SetValue("HCOONaPW",value,true);}
		}

		public double SpGravity
		{
			get{return GetDouble("SpGravity",true).Value;}
		}

		public SodiumFormate(DMObjectList aList):base(aList)	{}
	}
}
