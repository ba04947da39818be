/*
 * Computed properties for brine and salt objects. Each class reads stored values through GetDouble
 * and exposes Get methods that derive density, fresh-water and salt amounts. Several classes share
 * one pattern. They pass a base quantity to CalculateSource under a source name and divide the
 * result by that same quantity. They then scale the salt amount by this ratio and by 2.853009789.
 * NH4Cl, KCl and CaCl2Liquid reuse the stored properties of NaNO4, and stacked attributes let one
 * class serve several realisation names.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Global;
using Core = Kernel;
using CalcLibrary;

namespace DataModel
{
	[RealisationOf("NaAC")]
	public class NaAC: DMObject
	{
		#region Source
		public NaAC(DMObjectList aList):base(aList)	{}
		
		public object GetSpecificGravity()
		{
			// Divides the stored density by 998.1541394090001; for example, a density of 1100
			// gives about 1.102.
			return sDensity/998.1541394090001;
		}

		public object GetFreshWater()
		{
			return CalculateSource("FreshWater",sWaterVolume);
		}

		public object Get100NaAcetate()
		{
			// Ratio of the converted fresh water to the raw WaterVolume. A ratio of 0.5 with
			// SaltWeight 10 gives 10*2.853009789*0.5 ≈ 14.27. A zero WaterVolume makes the result
			// infinite or NaN.
			Double AdditionalWater=(Double)GetFreshWater();
			AdditionalWater/=sWaterVolume;
			return sSaltWeight*2.853009789*AdditionalWater;
		}
		#endregion
		public double sDensity//Density of SodiumAcetate solution at environment condition 21.11\B0C, kg/m3
		{
			get{return GetDouble("Density",true).Value;}
		}

		public double sWaterVolume
		{
			get{return GetDouble("WaterVolume",true).Value;}
		}

		public double sSaltWeight
		{
			get{return GetDouble("SaltWeight",true).Value;}
		}
	}

	[RealisationOf("KAC")]
	public class KAC: DMObject
	{
		#region Source
		public KAC(DMObjectList aList):base(aList)	{}
		
		public object GetDensity()
		{
			return sSpecificGravity*1000;
		}

		public object GetFreshWater()
		{
			// Water part of the solution: 30 percent by weight at density 1200 (specific gravity
			// 1.2) gives 70*1200/100 = 840, and 0.84 goes to CalculateSource.
			Double d=(100-sPercentByWeight)*(Double)GetDensity()/100;
			return CalculateSource("FreshWater",d/1000);
		}

		public object Get100KAcetate()
		{
			Double d=sPercentByWeight*sSpecificGravity*8.345*0.42*2.853009789;
			// Dividing by the same 840 and multiplying by 1000 is the same as dividing by the 0.84
			// passed in, so this is the converted-over-raw water ratio. At 100 percent by weight
			// that divisor is zero.
			return d*(Double)GetFreshWater()/((100-sPercentByWeight)*(Double)GetDensity()/100)*1000;
		}

		public object GetKACConc()
		{
			return sKACppm*sSpecificGravity;
		}
		#endregion
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
		}

		public double sPercentByWeight
		{
			get{return GetDouble("PercentByWeight",true).Value;}
		}

		public double sKACppm
		{
			get{return GetDouble("KACppm",true).Value;}
		}
	}

	/// <summary>
	/// Base for NH4Cl and KCl, and through KCl for CaCl2Liquid; all of them reuse its density,
	/// fresh-water call and stored properties.
	/// </summary>
	[RealisationOf("NaNO4")]
	public class NaNO4: DMObject
	{
		#region Source
		public NaNO4(DMObjectList aList):base(aList)	{}
		
		public object GetDensity()
		{
			return sSpecificGravity*1000;
		}

		public object GetFreshWater()
		{
			return CalculateSource("FreshWater",sWaterVolume);
		}

		/// <summary>
		/// Get100NH4Cl and KCl.Get100Salt repeat this formula: SaltWeight times 2.853009789 times
		/// the converted fresh water over WaterVolume.
		/// </summary>
		public object Get100NaNO4()
		{
			Double AdditionalWater=(Double)GetFreshWater();
			AdditionalWater/=sWaterVolume;
			return sSaltWeight*2.853009789*AdditionalWater;
		}
		#endregion
		#region Source
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
		}

		public double sWaterVolume
		{
			get{return GetDouble("WaterVolume",true).Value;}
		}

		public double sSaltWeight
		{
			get{return GetDouble("SaltWeight",true).Value;}
		}
		#endregion
	}

	[RealisationOf("NH4Cl")]
	public class NH4Cl: NaNO4
	{
		#region Source
		public NH4Cl(DMObjectList aList):base(aList)	{}
		
		public object Get100NH4Cl()
		{
			Double AdditionalWater=(Double)GetFreshWater();
			AdditionalWater/=sWaterVolume;
			return sSaltWeight*2.853009789*AdditionalWater;
		}
		#endregion
	}

	/// <summary>
	/// One class serves five realisation names; Get100Salt is virtual so that CaCl2Liquid can
	/// replace it.
	/// </summary>
	[RealisationOf("KCl")]
	[RealisationOf("NaCl")]
	[RealisationOf("CaCl2Dry")]
	[RealisationOf("KBr")]
	[RealisationOf("NaBr")]
	public class KCl: NaNO4
	{
		#region Source
		public KCl(DMObjectList aList):base(aList){}
		
		public virtual object Get100Salt()
		{
			Double AdditionalWater=(Double)GetFreshWater();
			AdditionalWater/=sWaterVolume;
			return sSaltWeight*2.853009789*AdditionalWater;
		}
		#endregion
	}

	/// <summary>
	/// Holds only KClContent. NaClWithKClForDensity reads it through Owner, so those objects need a
	/// NaClWithKCl owner, or that read throws.
	/// </summary>
	[RealisationOf("NaClWithKCl")]
	public class NaClWithKCl: DMObject
	{
		#region Source
		public NaClWithKCl(DMObjectList aList):base(aList)	{}

		#endregion
		public double sKClContent
		{
			get{return GetDouble("KClContent",true).Value;}
		}
	}

	[RealisationOf("CaCl2Liquid")]
	public class CaCl2Liquid: KCl
	{
		#region Source
		public CaCl2Liquid(DMObjectList aList):base(aList)	{}
		
		public override object Get100Salt()
		{
			// Skips the water ratio and the factor: the stored SaltVolume source value goes
			// straight to CalculateSource under "100Salt".
			return CalculateSource("100Salt",GetSourceValue("SaltVolume"));
		}
		#endregion
	}

	[RealisationOf("KBrWithNaBr")]
	public class KBrWithNaBr: DMObject
	{
		#region Source
		public KBrWithNaBr(DMObjectList aList):base(aList)	{}
		
		public object GetDensity()
		{
			return sSpecificGravity*1000;
		}

		public object GetNaBrVolume()
		{
			return CalculateSource("NaBrVolume",sNaBr);
		}

		/// <summary>
		/// Same ratio pattern, with NaBr as the base amount and KBr as the salt. A NaBr of zero
		/// gives a non-finite result.
		/// </summary>
		public object GetKBrWeight()
		{
			Double AdditionalWater=(Double)GetNaBrVolume();
			AdditionalWater/=sNaBr;
			return sKBr*2.853009789*AdditionalWater;
		}
		#endregion
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
		}
		public double sNaBr
		{
			get{return GetDouble("NaBr",true).Value;}
		}
		public double sKBr
		{
			get{return GetDouble("KBr",true).Value;}
		}
	}
	/// <summary>
	/// Solves for NaCl and KCl pounds from the stored density and the owner's KCl percentage. KCl
	/// is computed first, NaCl depends on it, and the fresh-water fraction depends on both.
	/// </summary>
	[RealisationOf("NaClWithKClForDensity")]
	public class NaClWithKClForDensity : DMObject
	{
		private const double factorC = 0.00120499845594114;
		public NaClWithKClForDensity(DMObjectList aList)
            : base(aList)
        { 
        }
		/// <summary>
		/// One minus KCl pounds times factorC and minus NaCl pounds times the stored FactorB.
		/// </summary>
		private double GetFreshWater_bbl() 
		{
			double d = 1 - GetKCl_lb() * factorC - GetNaCl_lb() * sFactorB; 
			return d; 
		}
		public double GetNaCl_lb() 
		{
			double d = sDensity / 1000 * 8.345;
			// Isolates NaCl pounds: 42 times d, less the water term and the KCl pounds, divided by
			// 1 minus FactorB*42*8.34. A FactorB of 1/(42*8.34) makes that divisor zero.
			double d1 = (d * 42 - (1 - GetKCl_lb() * factorC) * 42 * 8.34 - GetKCl_lb()) / (1 - sFactorB * 42  * 8.34);
			return d1; 
		}
		public double GetKCl_lb() 
		{
			// KClContent 3 at a density of 9 ppg gives 3/100*9*42 = 11.34 pounds.
			return Owner.sKClContent / 100 * Converter.Density.kgm3_to_ppg(sDensity) * 42;
		}
		public object GetFreshWater()
		{
			return CalculateSource("FreshWater", GetFreshWater_bbl());
		}
		public object GetNaCl()
		{
			double d = Converter.Mass.lb_to_kg(GetNaCl_lb());
			// Pounds become kilograms, then scale by the converted fresh water over the bbl
			// fresh-water amount expressed in cubic metres.
			d = d * (Double)GetFreshWater() / Converter.Volume.bbl_to_m3(GetFreshWater_bbl());
			return d;
		}
		public object GetKCl()
		{
			double d = Converter.Mass.lb_to_kg(GetKCl_lb());
			// Same scaling as GetNaCl, applied to the KCl pounds.
			d = d * (Double)GetFreshWater() / Converter.Volume.bbl_to_m3(GetFreshWater_bbl());
			return d;
		}

		public double sFactorA { get { return GetDouble("FactorA", true).Value; } }
		public double sFactorB { get { return GetDouble("FactorB", true).Value; } }
		public double sDensity { get { return GetDouble("Density", true).Value; } }

		/// <summary>
		/// Hides the base Owner with a cast that yields null for any other owner type.
		/// </summary>
		public NaClWithKCl Owner { get { return base.Owner as NaClWithKCl; } }
	}
	[RealisationOf("NaClWithCaCl2")]
	public class NaClWithCaCl2: DMObject
	{
		#region Source
		public NaClWithCaCl2(DMObjectList aList):base(aList)	{}
		
		public object GetFreshWater()
		{
			return CalculateSource("FreshWater",sWaterVolume);
		}

		public object GetDensity()
		{
			return sSpecificGravity*1000;
		}

		public object GetCaCl2Volume()
		{
			return CalculateSource("CaCl2Volume",sCaCl2);
		}

		public object GetNaClWeight()
		{
			// The weight uses only the fresh-water ratio and the stored NaCl; GetCaCl2Volume is a
			// separate CalculateSource call on the stored CaCl2.
			Double AdditionalWater=(Double)GetFreshWater();
			AdditionalWater/=sWaterVolume;
			return sNaCl*2.853009789*AdditionalWater;
		}
		#endregion
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
		}
		public double sWaterVolume
		{
			get{return GetDouble("WaterVolume",true).Value;}
		}
		public double sCaCl2
		{
			get{return GetDouble("CaCl2",true).Value;}
		}
		public double sNaCl
		{
			get{return GetDouble("NaCl",true).Value;}
		}
	}

	[RealisationOf("NaBrLiquid")]
	public class NaBrLiquid: DMObject
	{
		#region Source
		public NaBrLiquid(DMObjectList aList):base(aList)	{}
		
		public object GetDensity()
		{
			return sSpecificGravity*1000;
		}

		public object GetFreshWater()
		{
			//ppg
			Double d=1-(CalcLibrary.Converter.Density.kgm3_to_ppg((Double)GetDensity())-8.345)/4.055;
			// Specific gravity 1.2 gives 1200 kg/m3, about 10.01 ppg, so d = 1 - 1.669/4.055 ≈
			// 0.588; GetNaBr uses the complementary 0.412.
			return CalculateSource("FreshWater",d);
		}

		public object GetNaBr()
		{
			//ppg
			Double d=(CalcLibrary.Converter.Density.kgm3_to_ppg((Double)GetDensity()) -8.345)/4.055;
			return CalculateSource("NaBr",d);
		}
		#endregion
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
		}
	}

	[RealisationOf("NaBrMixed")]
	public class NaBrMixed: DMObject
	{
        #region Source
        public NaBrMixed(DMObjectList aList) : base(aList) { }
	
		public object GetDensity()
		{
			return sSpecificGravity*1000;
		}
		public object GetNaBrWeight()
        {
            double NaBrVolume1=0;
            // With a unit system, the volume passes through GetValueFromUS for the volume domain;
            // without one it is unchanged and the ratio below is 1. NaBr is nullable, so a missing
            // NaBr yields null.
            if (DataManager.UnitSystem != null) NaBrVolume1 = DataManager.UnitSystem.GetValueFromUS(DMConstants.domain_Volume, NaBrVolume); 
            else NaBrVolume1 = NaBrVolume;
            return NaBr * 2.853009789 * NaBrVolume1 / NaBrVolume;
        }

		public object GetNaBrpwt()
		{
			// Index values 22 to 26 return fixed numbers. Every other index uses
			// NaBrVolume*217.075 divided by the ppg density, divided by 42, times 100.
			switch(Index)
			{
				case 26:return 44.88;
				case 25:return 44.286;
				case 24:return 43.555;
				case 23:return 42.8849;
				case 22:return 42.0199;
				default:
					return NaBrVolume*217.075/CalcLibrary.Converter.Density.kgm3_to_ppg((Double)GetDensity())/42*100;
			}
		}

		public object GetNaClpwt()
		{
			// A missing NaClVolume makes d null, and a boxed empty Double? is a null object.
			Double? d=NaClVolume*109/CalcLibrary.Converter.Density.kgm3_to_ppg((Double)GetDensity())/42*100;
			return d;
		}
		#endregion
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
		}
		public double? NaBr
		{
			get{return GetDouble("NaBr",true);}
		}
		public double NaBrVolume
		{
			get{return GetDouble("NaBrVolume",true).Value;}
		}
		public double? NaClVolume
		{
			get{return GetDouble("NaClVolume",true);}
		}
	}

	[RealisationOf("CaBr")]
	public class CaBr: DMObject
	{
		#region Source
		public CaBr(DMObjectList aList):base(aList)	{}
		
		public object GetDensity()
		{
			return sSpecificGravity*1000;
		}

		public object GetSaltWeight()
		{
            double FreshWater1 = 0;
			// Same unit-system pattern as NaBrMixed: without a unit system the FreshWater ratio is
			// 1 and the result is Salt*2.853009789.
			if(DataManager.UnitSystem!=null)FreshWater1= DataManager.UnitSystem.GetValueFromUS(DMConstants.domain_Volume,FreshWater);
			else FreshWater1=FreshWater;
			return Salt*2.853009789*FreshWater1/FreshWater;
		}
		#endregion
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
		}
		public double Salt
		{
			get{return GetDouble("Salt",true).Value;}
		}
		public double FreshWater
		{
			get{return GetDouble("FreshWater",true).Value;}
		}
	}

	[RealisationOf("CaBrMixedCaBr")]
	[RealisationOf("CaBrMixedCaCl")]
	public class CaBrMixedCaCl: DMObject
	{
		#region Source
		public CaBrMixedCaCl(DMObjectList aList):base(aList)	{}
		
		public object GetDensity()
		{
			// Unlike the classes above that use SpecificGravity*1000, this converts
			// SpecificGravity*8.33 from ppg to kg/m3.
			return CalcLibrary.Converter.Density.ppg_to_kgm3(sSpecificGravity*8.33);
		}

		public object GetSalt2Weight()
		{
			Double d1 = 0;
			if(DataManager.UnitSystem!=null)d1 = DataManager.UnitSystem.GetValueFromUS(DMConstants.domain_Volume,Salt1);
			else d1=Salt1;
			// Salt2 is nullable, so a missing value carries null through to the returned object. A
			// Salt1 of zero makes the division non-finite.
			Double? d2 = Salt2 * 2.853009789;
			Double d3 = d1;
			return d2* d3 / Salt1; 
		}
		#endregion
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
		}
		public double Salt1
		{
			get{return GetDouble("Salt1",true).Value;}
		}
		public double? Salt2
		{
			get{return GetDouble("Salt2",true);}
		}
	}



	/// <summary>
	/// Two realisation names share this class; DM_CaBrMixed fills lists of it through the
	/// sSpecificGravity setter.
	/// </summary>
	[RealisationOf("CaBrMixed")]
	[RealisationOf("ZnBrWb")]
	public class CaBrMixed: DMObject
	{
		#region Source
		public CaBrMixed(DMObjectList aList):base(aList)	{}
		
		public object GetDensity()
		{
			return CalcLibrary.Converter.Density.ppg_to_kgm3(sSpecificGravity*8.33);
		}
        public object GetSalt2()
		{
			//Mass fraction
			Double d=(CalcLibrary.Converter.Density.kgm3_to_ppg((Double)GetDensity()) -11.6)/(14.2-11.6);
			return CalculateSource("Salt2",d);
		}

		public object GetSalt1()
		{
			//Mass fraction
			Double d=1-(CalcLibrary.Converter.Density.kgm3_to_ppg((Double)GetDensity()) -11.6)/(14.2-11.6);
			return CalculateSource("Salt1",d);
		}
		#endregion
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
			set{SetValue("SpecificGravity",value,true);}
		}
	}

	[RealisationOf("CaBrCaCl")]
	public class CaBrCaCl: DMObject
	{
		#region Source
		public CaBrCaCl(DMObjectList aList):base(aList)	{}
		
		public object GetDensity()
		{
			return CalcLibrary.Converter.Density.ppg_to_kgm3(sSpecificGravity*8.33);
		}
        public object GetCaCl2Weight()
        {
            Double d1 = 0;
            // Same unit-system ratio pattern as CaBr, with CaCl2Volume as the base and CaCl2 as
            // the salt.
            if(DataManager.UnitSystem!=null)d1=DataManager.UnitSystem.GetValueFromUS(DMConstants.domain_Volume,CaCl2Volume);
            else d1=CaCl2Volume;
            Double d2 = CaCl2 * 2.853009789;
            Double d3 = d1;
            return d2 * d3 / CaCl2Volume; 
        }
		#endregion
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
		}
		public double CaCl2
		{
			get{return GetDouble("CaCl2",true).Value;}
		}
		public double CaCl2Volume
		{
			get{return GetDouble("CaCl2Volume",true).Value;}
		}
	}

	[RealisationOf("ZnBrSb")]
	public class ZnBrSb: DMObject
	{
		#region Source
		public ZnBrSb(DMObjectList aList):base(aList)	{}
		
		public object GetDensity()
		{
			return CalcLibrary.Converter.Density.ppg_to_kgm3(sSpecificGravity*8.33);
		}

		public object GetSalt2()
		{
			//Mass fraction
			Double d=(CalcLibrary.Converter.Density.kgm3_to_ppg((Double)GetDensity()) -15.1)/(19.2-15.1);
			return CalculateSource("Salt2",d);
		}

		public object GetSalt1()
		{
			// The complement fraction is also multiplied by 0.8887 before CalculateSource.
			Double d=(1-(CalcLibrary.Converter.Density.kgm3_to_ppg((Double)GetDensity()) -15.1)/(19.2-15.1))*0.8887;
			return CalculateSource("Salt1",d);
		}

		public object GetSalt3()
		{
			// 4.1 is 19.2-15.1, so NaClConc equals the fraction GetSalt2 computes before
			// CalculateSource. At 15.1 ppg it is zero, and dividing by bbl_to_m3 of zero gives a
			// non-finite result.
			Double NaClConc = (CalcLibrary.Converter.Density.kgm3_to_ppg((Double)GetDensity()) - 15.1) / 4.1;
			return CalcLibrary.Converter.Mass.lb_to_kg((1 - NaClConc) * 106 * (Double)GetSalt2() / CalcLibrary.Converter.Volume.bbl_to_m3(NaClConc));
		}
		#endregion
		public double sSpecificGravity
		{
			get{return GetDouble("SpecificGravity",true).Value;}
			set{SetValue("SpecificGravity",value,true);}
		}
	}
}
