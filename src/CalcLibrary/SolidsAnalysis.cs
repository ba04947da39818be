using System;

namespace CalcLibrary
{
	/// <summary>
	/// Retort, chloride and solids analysis of drilling muds (API RP 13B-1 water-based, API RP 13B-2 oil-based).
	/// Contents are volume percent of mud, densities kg/m3, specific gravities relative to water, salt
	/// concentrations mg/L.
	/// </summary>
	public static class SolidsAnalysis
	{
		/// <summary>
		/// Oil share of the liquid phase, 100*o/(o+w).
		/// </summary>
		public static double OilRatio(double aOil, double aWater)
		{
			if (aOil + aWater <= 0) throw new ArithmeticException("Oil and water content are both zero");
			return 100 * aOil / (aOil + aWater);
		}

		/// <summary>
		/// Water share of the liquid phase, 100*w/(o+w).
		/// </summary>
		public static double WaterRatio(double aOil, double aWater)
		{
			return 100 - OilRatio(aOil, aWater);
		}

		/// <summary>
		/// Retort solids corrected for dissolved salt, 100 - oil - water - salt.
		/// </summary>
		public static double SolidsContent(double aOil, double aWater, double aSaltVolume)
		{
			return 100 - aOil - aWater - aSaltVolume;
		}

		/// <summary>
		/// Volume percent to kg/m3: vol% / 100 * SG * 1000.
		/// </summary>
		public static double VolP_to_kgm3(double aVolP, double aSG)
		{
			return aVolP * aSG * 10;
		}

		/// <summary>
		/// Weight percent to ppm (mg/kg).
		/// </summary>
		public static double WeightPercent_to_PPM(double aWeightP)
		{
			return aWeightP * 10000;
		}

		/// <summary>
		/// Oil-based mud with a calcium chloride brine phase, API RP 13B-2 (all chloride taken as CaCl2, 0.282 N
		/// AgNO3 on a 1 ml mud sample).
		/// </summary>
		public static class OBM
		{
			/// <summary>
			/// CaCl2 in whole mud, mg/L: Cl = 10000 * V(AgNO3), CaCl2 = 1.565 * Cl.
			/// </summary>
			public static double CaCl2Concentration(double aSilverNitrate)
			{
				return 1.565 * 10000 * aSilverNitrate;
			}

			/// <summary>
			/// CaCl2 weight percent of the water phase, 100*CaCl2 / (CaCl2 + 10000*Vw).
			/// </summary>
			public static double CaCl2WaterPhase(double aSilverNitrate, double aWater)
			{
				double c = CaCl2Concentration(aSilverNitrate);
				return 100 * c / (c + 10000 * aWater);
			}

			/// <summary>
			/// CaCl2 brine density at 20 C, kg/m3: 1000*(0.99707 + 0.007923*W + 0.00004964*W^2) (API RP 13B-2).
			/// </summary>
			public static double BrineDensity(double aWeightP)
			{
				return 1000 * (0.99707 + 0.007923 * aWeightP + 0.00004964 * aWeightP * aWeightP);
			}

			/// <summary>
			/// Volume the dissolved CaCl2 adds to the water: brine% - water%, brine% = (CaCl2/10000 + Vw)/SGbrine.
			/// </summary>
			public static double CaCl2PercentVolume(double aCaCl2Conc, double aWater, double aBrineSG)
			{
				if (aBrineSG <= 0) throw new ArgumentException("Brine SG must be greater than zero", "aBrineSG");
				return (aCaCl2Conc / 10000 + aWater) / aBrineSG - aWater;
			}

			/// <summary>
			/// Low-gravity solids, vol%: (Vs*SGwm + Vb*SGb + Vo*SGo - 100*SGmud) / (SGwm - SGlg), Vs = 100 - Vb - Vo.
			/// </summary>
			public static double LGSVolumePercent(double aMudWeight, double aBrine, double aBrineSG, double aOil, double aBOSG, double aWMSG, double aDSSG)
			{
				if (aWMSG == aDSSG) throw new ArithmeticException("Weight material SG equals drilled solids SG");
				double solids = 100 - aBrine - aOil;
				return (solids * aWMSG + aBrine * aBrineSG + aOil * aBOSG - aMudWeight / 10) / (aWMSG - aDSSG);
			}

			/// <summary>
			/// High-gravity solids, 100 - brine - oil - LGS.
			/// </summary>
			public static double HGSVolumePercent(double aBrine, double aOil, double aLGS)
			{
				return 100 - aBrine - aOil - aLGS;
			}

			/// <summary>
			/// Excess lime, kg/m3 = 2.853 * Pom (1.295 lb/bbl per ml of 0.1 N H2SO4).
			/// </summary>
			public static double ExcessLime(double aPom)
			{
				return 2.853 * 1.295 * aPom;
			}

			/// <summary>
			/// CaCl2 in the brine, mg/L = W * SG * 10000.
			/// </summary>
			public static double CaCl2ConcInBrine(double aWeightP, double aBrineSG)
			{
				return aWeightP * aBrineSG * 10000;
			}

			/// <summary>
			/// Water phase salinity as chloride in the brine, mg/L: CaCl2 mg/L * 2*35.453/110.984.
			/// </summary>
			public static double Salinity(double aWeightP, double aBrineSG)
			{
				return CaCl2ConcInBrine(aWeightP, aBrineSG) * 0.63890;
			}
		}

		/// <summary>
		/// Water-based mud with a sodium chloride filtrate, API RP 13B-1 annex.
		/// </summary>
		public static class WBM
		{
			public enum CapacityOption { BentoniteVolUsingCEC, BentoniteConcUsingLGS }

			/// <summary>
			/// CEC of bentonite, meq/100 g.
			/// </summary>
			const double BentoniteCEC = 70;

			/// <summary>
			/// Salt water, vol%: Vw * (1 + 5.88e-8 * Cl^1.2), Cl in mg/L.
			/// </summary>
			public static double SaltWaterContent(double aChlorides, double aWater)
			{
				return aWater * (1 + 5.88e-8 * Math.Pow(aChlorides, 1.2));
			}

			/// <summary>
			/// Suspended solids, 100 - oil - salt water.
			/// </summary>
			public static double CorrectedSolids(double aOil, double aSaltWater)
			{
				return 100 - aOil - aSaltWater;
			}

			/// <summary>
			/// Filtrate SG = 1 + 1.94e-6 * Cl^0.95.
			/// </summary>
			public static double SaltWaterSpGr(double aChlorides)
			{
				return 1 + 1.94e-6 * Math.Pow(aChlorides, 0.95);
			}

			/// <summary>
			/// Average solids SG = (100*SGmud - Vo*SGo - Vsw*SGsw) / (100 - Vo - Vsw); mud weight in kg/m3.
			/// </summary>
			public static double SolidsAvgSpGr(double aMudWeight, double aOil, double aBOSG, double aSaltWater, double aSaltWaterSG)
			{
				return (aMudWeight / 10 - aOil * aBOSG - aSaltWater * aSaltWaterSG) / (100 - aOil - aSaltWater);
			}

			/// <summary>
			/// Low-gravity solids, vol% = Vs * (SGwm - SGavg) / (SGwm - SGlg).
			/// </summary>
			public static double LGSContent(double aCorrectedSolids, double aWMSG, double aSolidsAvgSG, double aLGSSG)
			{
				return aCorrectedSolids * (aWMSG - aSolidsAvgSG) / (aWMSG - aLGSSG);
			}

			/// <summary>
			/// High-gravity solids, Vs - LGS.
			/// </summary>
			public static double HGSContent(double aCorrectedSolids, double aLGS)
			{
				return aCorrectedSolids - aLGS;
			}

			/// <summary>
			/// Bentonite, vol% of mud, from the mud MBT (meq/100 ml) with drilled solids taken at 1/9 of the bentonite
			/// CEC and all low-gravity solids at SG 2.6.
			/// </summary>
			public static double BentoniteContent(double aLGS, double aCECMud)
			{
				return BentoniteContent_1(aLGS * 26, aCECMud, BentoniteCEC / 9) / 26;
			}

			/// <summary>
			/// Bentonite, kg/m3, from the LGS concentration (kg/m3), mud MBT (meq/100 ml) and shale CEC (meq/100 g):
			/// 10*MBT = CECb/100*B + CECsh/100*(LGS - B), bentonite CEC 70 meq/100 g (14.25 kg/m3 per meq/100 ml).
			/// </summary>
			public static double BentoniteContent_1(double aLGSConc, double aCECMud, double aCECShale)
			{
				return (10 * aCECMud - aCECShale / 100 * aLGSConc) / ((BentoniteCEC - aCECShale) / 100);
			}

			/// <summary>
			/// Drilled solids, LGS - bentonite.
			/// </summary>
			public static double DrilledSolidsContent(double aLGS, double aBentonite)
			{
				return aLGS - aBentonite;
			}
		}

		/// <summary>
		/// Formate muds: brine of sodium, potassium or cesium formate (or a potassium/cesium blend). Brine SG at
		/// 20 C from published formate brine data: sodium by the same fit as the SodiumFormate table, potassium and
		/// cesium by additive specific volumes through 1.57 SG at 75 wt% and 2.30 SG at 81.7 wt% (saturation).
		/// </summary>
		public static class FormateMud
		{
			public enum SaltType { Sodium, Potassium, Cesium }

			public enum WeightedSystem { Sodium, Potassium, Cesium, PotassiumCesium }

			/// <summary>
			/// Brine SG of a single-salt formate brine at aWeightP salt weight percent.
			/// </summary>
			static double SG(SaltType aSalt, double aWeightP)
			{
				double w = aWeightP;
				switch (aSalt)
				{
					case SaltType.Sodium:
						return 1 + 0.00470175 * w + 0.000214101 * w * w - 1.21139E-05 * Math.Pow(w, 3) + 3.29461E-07 * Math.Pow(w, 4) - 3.15458E-09 * Math.Pow(w, 5);
					case SaltType.Potassium:
						return 1 / (1 - 0.48408 * w / 100);
					default:
						return 1 / (1 - 0.69182 * w / 100);
				}
			}

			/// <summary>
			/// Inverts a rising function of salt weight percent by bisection between 0 and the saturation of the salt.
			/// </summary>
			static double Solve(SaltType aSalt, Func<double, double> aF, double aValue)
			{
				double lo = 0, hi = aSalt == SaltType.Sodium ? 49 : aSalt == SaltType.Potassium ? 77 : 83;
				for (int i = 0; i < 60; i++)
				{
					double mid = (lo + hi) / 2;
					if (aF(mid) < aValue) lo = mid; else hi = mid;
				}
				return (lo + hi) / 2;
			}

			/// <summary>
			/// Salt weight percent of the brine of a weighted system at filtrate SG; the potassium/cesium blend is
			/// mixed by volume from 1.57 SG potassium and 2.30 SG cesium formate brines.
			/// </summary>
			public static double SaltWeightPercent(WeightedSystem aSystem, double aSG)
			{
				if (aSystem != WeightedSystem.PotassiumCesium)
					return Solve((SaltType)aSystem, w => SG((SaltType)aSystem, w), aSG);
				double k = Math.Min(1, Math.Max(0, (2.30 - aSG) / (2.30 - 1.57)));
				return (k * 1.57 * 75 + (1 - k) * 2.30 * 81.7) / (k * 1.57 + (1 - k) * 2.30);
			}

			/// <summary>
			/// Salt weight percent of the brine from its salt concentration (the chlorides reading, mg/L = W*SG*10000).
			/// </summary>
			public static double SaltWeightPercent(SaltType aSalt, double aConcentration)
			{
				return Solve(aSalt, w => w * SG(aSalt, w) * 10000, aConcentration);
			}

			/// <summary>
			/// Brine density, kg/m3.
			/// </summary>
			public static double BrineDensity(SaltType aSalt, double aWeightP)
			{
				return SG(aSalt, aWeightP) * 1000;
			}

			/// <summary>
			/// Salt in the filtrate, kg/m3 = W * SG * 10.
			/// </summary>
			public static double SaltConcentration(WeightedSystem aSystem, double aSG)
			{
				return SaltWeightPercent(aSystem, aSG) * aSG * 10;
			}

			/// <summary>
			/// Water, vol% of brine = (100 - W) * SG (water SG 1).
			/// </summary>
			public static double WaterContent(SaltType aSalt, double aWeightP)
			{
				return (100 - aWeightP) * SG(aSalt, aWeightP);
			}

			public static double WaterContent(WeightedSystem aSystem, double aSG)
			{
				return (100 - SaltWeightPercent(aSystem, aSG)) * aSG;
			}

			/// <summary>
			/// Salt, vol% of brine = 100 - water.
			/// </summary>
			public static double SaltContent(double aWater)
			{
				return 100 - aWater;
			}

			/// <summary>
			/// Low-gravity solids of an unweighted mud, 100 - brine - oil.
			/// </summary>
			public static double LGSCorrectedVolume(double aBrine, double aOil)
			{
				return 100 - aBrine - aOil;
			}

			/// <summary>
			/// Low-gravity solids of a brine-weighted mud, vol% = 100*(SGmud - SGf)/(SGds - SGf); mud weight in kg/m3.
			/// </summary>
			public static double LGSCorrectedVolume(double aMudWeight, double aFiltrateSG, double aDSSG)
			{
				return 100 * (aMudWeight / 1000 - aFiltrateSG) / (aDSSG - aFiltrateSG);
			}

			public static double LGSConcentration(double aLGS, double aDSSG)
			{
				return VolP_to_kgm3(aLGS, aDSSG);
			}

			/// <summary>
			/// Brine, vol%, from the mass balance of brine, oil and solids: (100*MW - Vo*Do - (100-Vo)*Ds) / (Db - Ds);
			/// densities kg/m3.
			/// </summary>
			public static double BrineContentInMud(double aMudWeight, double aDSSG, double aBrineDensity, double aOil, double aOilDensity)
			{
				double ds = aDSSG * 1000;
				return (100 * aMudWeight - aOil * aOilDensity - (100 - aOil) * ds) / (aBrineDensity - ds);
			}

			/// <summary>
			/// Brine of a brine-weighted mud, 100 - LGS.
			/// </summary>
			public static double BrineContentInMud(double aLGS)
			{
				return 100 - aLGS;
			}

			/// <summary>
			/// Water, vol% of mud = brine * water share of the filtrate.
			/// </summary>
			public static double WaterContentInMud(double aBrine, double aFiltrateWater)
			{
				return aBrine * aFiltrateWater / 100;
			}

			/// <summary>
			/// Dissolved salt, vol% of mud = 100 - LGS - water - oil.
			/// </summary>
			public static double SaltContentInMud(double aLGS, double aWater, double aOil)
			{
				return 100 - aLGS - aWater - aOil;
			}

			public static double TotalSolidsContent(double aLGS, double aSalt)
			{
				return aLGS + aSalt;
			}
		}
	}
}
