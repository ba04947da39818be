/*
 * Validation rules for design intervals. Most derive from BR_DesignInterval, which finds the
 * interval directly or through a DMLink's owner and calls the overridden DoCheck and DoGetMessage.
 * When the data a rule needs is missing, the rule passes. The last rule instead works through
 * IChildAttributeBR: it validates the Length attribute of a pipe section in the interval's casing
 * string, and IsApplicable decides whether Check is relevant.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using DataModel;

namespace DataModel.BusinessRules
{
	//---------------------------------------------------------
	//Base class: BR_DesignInterval
	//---------------------------------------------------------
	public class BR_DesignInterval : CustomBusinessRule
	{
		public virtual bool DoCheck(DesignInterval DI)
		{
			return true;
		}
		public virtual string DoGetMessage(string brName, DesignInterval DI)
		{
			return "";
		}
		public override bool Check(BusinessRule aBusinessRule, object aDataSource)
		{
			DesignInterval aDI = aDataSource as DesignInterval;
			// As with the bit-size rules, Check throws when no DesignInterval can be found, while
			// GetMessage passes null on to DoGetMessage.
			aDI = (aDI == null && aDataSource is DMLink)
            		? (aDataSource as DMLink).Owner as DesignInterval : aDI;
            if (aDI != null)
            {
				return DoCheck(aDI);
            }
            throw new Kernel.Data.BRCantBeApliedException(aBusinessRule, aDataSource);
		}
		public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
		{
			DesignInterval aDI = aDataSource as DesignInterval;
			aDI = (aDI == null && aDataSource is DMLink)
            		? (aDataSource as DMLink).Owner as DesignInterval : aDI;
			return DoGetMessage(aBusinessRule.Name, aDI);
		}
	}
	//---------------------------------------------------------
	//BR_DesignInterval_HoleSize_LessThanRfsID
	//---------------------------------------------------------
	[RealisationOf("BR_DesignInterval_HoleSize_LessThanRfsID")]
	public class BR_DesignInterval_HoleSize_LessThanRfsID : BR_DesignInterval
	{
		public override bool DoCheck(DesignInterval DI)
		{
			// The rig's first section is reached through the well draft chain. The comparison runs
			// only when a hole size is linked and the section ID is set and positive; otherwise
			// the rule passes. Equality passes: a hole diameter equal to the ID is accepted, and
			// one that is larger fails.
			RigFirstSection aRFS = DI.WellDraft.DWD.Rig.RigFirstSection;
			if (DI.HoleSize != null && aRFS.sIDm != null && aRFS.sIDm > 0)
			{
				return DI.HoleSize.sDiameter <= aRFS.sIDm.Value;
			}
			return true;
		}
		public override string DoGetMessage(string brName, DesignInterval DI)
		{
			return string.Format("{0} can not be greater than the [{1}].[{2}]",
					DI.RSName("DesignInterval_HoleSize"),
					DI.WellDraft.DWD.Rig.RigFirstSection,
					DI.WellDraft.DWD.Rig.RigFirstSection.AttributeName("IDm"));
		}
	}
	//---------------------------------------------------------
	//BR_DesignInterval_Washout_NotLessThanZero
	//---------------------------------------------------------
	[RealisationOf("BR_DesignInterval_Washout_NotLessThanZero")]
	public class BR_DesignInterval_Washout_NotLessThanZero : BR_DesignInterval
	{
		public override bool DoCheck(DesignInterval DI)
		{
			// Zero passes and any negative washout fails. The message describes a lower bound of
			// 0.0 under LessThan with no upper bound.
			return DI.sWashout >= 0;
		}
		public override string DoGetMessage(string brName, DesignInterval DI)
		{
            return ObjectValueOutOfBoundsException.GetMessage(DI, DI.Attribute("Washout"), 0.0, null, BoundsRules.LessThan, true);
		}
	}
	//---------------------------------------------------------
	//BR_DesignInterval_HoleSize_GreaterThanZero
	//---------------------------------------------------------
	[RealisationOf("BR_DesignInterval_HoleSize_GreaterThanZero")]
	public class BR_DesignInterval_HoleSize_GreaterThanZero : BR_DesignInterval
	{
		public override bool DoCheck(DesignInterval DI)
		{
			// An interval with no hole size linked passes, so only a linked size with a
			// non-positive diameter fails.
			if (DI.HoleSize == null)
				return true;
			return DI.HoleSize.sDiameter > 0;
		}
		public override string DoGetMessage(string brName, DesignInterval DI)
		{
			return string.Format("{0} should be greate than zero",
					DI.RSName("DesignInterval_HoleSize"));
		}
	}
	//---------------------------------------------------------
	//BR_DesignInterval_SurfacePits_NotLessThanZero
	//---------------------------------------------------------
	[RealisationOf("BR_DesignInterval_SurfacePits_NotLessThanZero")]
	public class BR_DesignInterval_SurfacePits_NotLessThanZero : BR_DesignInterval
	{
		public override bool DoCheck(DesignInterval DI)
		{
			// Same pattern as the washout rule: zero pit volume is allowed and only negative
			// values fail.
			return DI.sSurfacePits >= 0;
		}
		public override string DoGetMessage(string brName, DesignInterval DI)
		{
			return ObjectValueOutOfBoundsException.GetMessage(
					DI, DI.Attribute("SurfacePits"), 0.0, null, BoundsRules.LessThan, true);
		}
	}
	//---------------------------------------------------------
	//BR_DesignInterval_BottomMD_GreaterThanParentTopMD
	//---------------------------------------------------------
	[RealisationOf("BR_DesignInterval_BottomMD_GreaterThanParentTopMD")]
	public class BR_DesignInterval_BottomMD_GreaterThanParentTopMD : BR_DesignInterval
	{
		public override bool DoCheck(DesignInterval DI)
		{
			// A null TopMD skips the check. Otherwise the comparison is strict, so a bottom of
			// 1000 with a top of 1000 fails, and a bottom of 1000.5 passes.
			double? topMD = DI.sTopMD;
			if (topMD == null)
				return true;
			double bottomMD = DI.sBottomMD;
			return bottomMD > DI.sTopMD;
		}
		public override string DoGetMessage(string brName, DesignInterval DI)
		{
			return string.Format("{0} of '{1}' should be greate than {2}",
					DI.AttributeName("BottomMD"), DI,
					DI.AttributeName("TopMD"));
		}

	}
	//---------------------------------------------------------
    //BR_FirstOriginalDesignInterval_BottomMD_GreaterThanConductorLength
	//---------------------------------------------------------
    [RealisationOf("BR_FirstOriginalDesignInterval_BottomMD_GreaterThanConductorLength")]
    public class BR_FirstOriginalDesignInterval_BottomMD_GreaterThanConductorLength : BR_DesignInterval
	{
		public override bool DoCheck(DesignInterval DI)
		{
            DesignWellSection aDWS = DI.WellSection;
            // The rule applies only to the first design interval of an original well section, and
            // only on a rig whose first section is a conductor. In every other case it passes.
            if ( aDWS == null || !aDWS.IsOriginal || aDWS.FirstDesignInterval != DI || !DI.WellDraft.DWD.Rig.IsFirstSectionConductor)
            {
                return true;
            }

            // The bottom must be deeper than the larger of the conductor length and the RKB. For
            // example, with a length of 30 and an RKB of 25, the threshold is 30: a bottom of 30
            // fails and 30.1 passes.
            return DI.sBottomMD > Math.Max(DI.WellDraft.DWD.Rig.RigFirstSection.sLength, DI.WellDraft.DWD.Rig.sRKB);
		}
		public override string DoGetMessage(string brName, DesignInterval DI)
		{
			return string.Format("{0} of first interval well section '{1}' should be greate than [{2}].[{3}]",
					DI.AttributeName("BottomMD"),DI.WellSection.Name,
					DI.WellDraft.DWD.Rig.RigFirstSection, 
					DI.WellDraft.DWD.Rig.RigFirstSection.AttributeName("Length"));
		}

	}
	//---------------------------------------------------------
	//BR_DesignInterval_P10_IsCorrectlyCalculated
	//---------------------------------------------------------
	[RealisationOf("BR_DesignInterval_P10_IsCorrectlyCalculated")]
	public class BR_DesignInterval_P10_IsCorrectlyCalculated : BR_DesignInterval
	{
		public override bool DoCheck(DesignInterval DI)
		{
			// The "Cost" entry of CostP10 is read as text, and an empty string counts as a correct
			// calculation. Non-empty text fails the rule and becomes the message itself. With no
			// CostP10 at all, the rule passes.
			if (DI.CostP10 == null)
				return true;
			return DI.CostP10["Cost"].Length == 0;
		}
		public override string DoGetMessage(string brName, DesignInterval DI)
		{
			return DI.CostP10["Cost"];
		}

	}
	//---------------------------------------------------------
	//BR_DesignInterval_P50_IsCorrectlyCalculated
	//---------------------------------------------------------
	[RealisationOf("BR_DesignInterval_P50_IsCorrectlyCalculated")]
	public class BR_DesignInterval_P50_IsCorrectlyCalculated : BR_DesignInterval
	{
		/// <summary>
		/// Same as the P10 rule but for CostP50: non-empty "Cost" text both fails the rule and is
		/// shown as the message.
		/// </summary>
		public override bool DoCheck(DesignInterval DI)
		{
			if (DI.CostP50 == null)
				return true;
			return DI.CostP50["Cost"].Length == 0;
		}
		public override string DoGetMessage(string brName, DesignInterval DI)
		{
			return DI.CostP50["Cost"];
		}

	}
	//---------------------------------------------------------
	//BR_DesignInterval_P90_IsCorrectlyCalculated
	//---------------------------------------------------------
	[RealisationOf("BR_DesignInterval_P90_IsCorrectlyCalculated")]
	public class BR_DesignInterval_P90_IsCorrectlyCalculated : BR_DesignInterval
	{
		/// <summary>
		/// Same as the P10 rule but for CostP90.
		/// </summary>
		public override bool DoCheck(DesignInterval DI)
		{
			if (DI.CostP90 == null)
				return true;
			return DI.CostP90["Cost"].Length == 0;
		}
		public override string DoGetMessage(string brName, DesignInterval DI)
		{
			return DI.CostP90["Cost"];
		}

	}
	//---------------------------------------------------------
	//BR_DesignInterval_CasingString_PipesSection_Length_GreaterThanZero
	//---------------------------------------------------------
	[RealisationOf("BR_DesignInterval_CasingString_PipesSection_Length_GreaterThanZero")]
	public class BR_DesignInterval_CasingString_PipesSection_Length_GreaterThanZero : CustomBusinessRule, IChildAttributeBR
	{
		#region IChildAttributeBR Members

		/// <summary>
		/// This runs only after IsApplicable has confirmed that the child is a PipesSection, so the
		/// cast is not checked again here. A length of zero fails.
		/// </summary>
		public bool Check(DMObject aObject, DMObject aChild, Kernel.Description.Attribute aAttribute)
		{
			return (aChild as PipesSection).sLength > 0;
		}

		public bool IsApplicable(DMObject aObject, DMObject aChild, Kernel.Description.Attribute aAttribute)
		{
			// All four conditions must hold. The child is a PipesSection, its owner is a
			// CasingString, the attribute being validated is that section's Length, and that
			// casing string is the interval's own. Pipe sections in other casing strings are
			// therefore ignored.
			return aChild is PipesSection 
				&& (aChild as PipesSection).Owner is CasingString
				&& (aChild as PipesSection).Attribute("Length") == aAttribute
				&& (aObject as DesignInterval).CasingString == (aChild as PipesSection).Owner;
		}

		public string GetMessage(BusinessRule aBR, DMObject aObject, DMObject aChild, Kernel.Description.Attribute aAttribute)
		{
			PipesSection dss = aChild as PipesSection;
			// The message describes Length against a 0.0 bound under LessAndEqual, which matches
			// Check rejecting zero.
			return ObjectValueOutOfBoundsException.GetMessage(dss, dss.Attribute("Length"), 0.0, null, BoundsRules.LessAndEqual, true);
		}

		#endregion
	}
}
