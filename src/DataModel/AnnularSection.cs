/*
 * Computes derived values for one annular interval in an ordered list of sections: top, length,
 * volume and equivalent circulating density. Depth is chained through the list, because each
 * section's top is the previous section's bottom. The first section takes its top from an
 * IAnnularSectionOwner owner, or zero otherwise. GetECD and the ICumulativePressureLoss
 * implementation both walk the list from its start, summing the pressure loss held in each
 * section's PLData child.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

using CalcLibrary;

namespace DataModel
{
	#region AnnularSection

	[RealisationOf("AnnularSection")]
	public class AnnularSection : DMObject, ICumulativePressureLoss
	{
		#region domain methods

		public object GetTop()
		{
			// The first section has no predecessor. Any other section's top is the bottom of the
			// section just before it, so reordering sections shifts every later top.
			if (this == List.First)
				return Owner is IAnnularSectionOwner ? (Owner as IAnnularSectionOwner).TopOfFirstSection : (Double)0;

			return (List[Index - 1] as AnnularSection).sBottom;
		}

		public object GetLength()
		{
			return sBottom - sTop;
		}

		public object GetVolume()
		{
			// Diameters are divided by 1000 before the cylinder formula. HoleType 0 with an
			// IAnnularSectionOwner owner adds the owner's OpenHoleWashout as a percentage of the
			// full outer-diameter cylinder. For example, a washout of 10 adds a tenth of that
			// volume.
			Double ret = Volume.Cilinder(sODm / 1000, sIDm / 1000, sLength);
			if (HoleType == 0 && Owner is IAnnularSectionOwner)
			{ 
				ret += Volume.Cilinder(sODm / 1000, sLength) * (Owner as IAnnularSectionOwner).OpenHoleWashout / 100;
			}

			return ret;
		}

		public object GetECD()
		{
			if (HCData != null && PLData != null)
			{
				// Without an effective mud weight there is no ECD. Null is also returned when
				// either child record is missing.
				if (!HCData.sEffMudWeight.HasValue)
					return null;

				Double depth = sBottom;
				// For deviated owners, the bottom measured depth is converted to true vertical
				// depth before the pressure is turned into density.
				if (Owner is IDeviated)
					depth = (Owner as IDeviated).GetTVD(depth);
					
				Double weight = HCData.sEffMudWeight.Value;
				Double pl = 0;
				// Sums pressure loss from the first section down to and including this one. A
				// missing loss counts as zero here.
				foreach (AnnularSection annularSection in List)
				{
					if (annularSection.PLData != null)
						pl += annularSection.PLData.sPressureLoss ?? 0;
					if (annularSection == this)
						break;
				}
				// The summed loss is multiplied by 1000 before conversion, and the resulting
				// density increment is added to the effective mud weight.
				weight += CalcLibrary.Hydraulic.Calculator.PressureToDensity(pl * 1000, depth);
				return weight;
			}
			return null;
		}

		#endregion domain methods

		#region properties

		public Double sODm
		{
			get { return GetDouble("ODm", true).Value; }
			set { SetValue("ODm", value, true); }
		}

		public Double sIDm
		{
			get { return GetDouble("IDm", true).Value; }
			set { SetValue("IDm", value, true); }
		}

		public Double sBottom
		{
			get { return GetDouble("Bottom", true).Value; }
			set { SetValue("Bottom", value, true); }
		}

		public Double sTop
		{
			get { return GetDouble("Top", true).Value; }
		}

		public Double sLength
		{
			get { return GetDouble("Length", true).Value; }
		}

		public Double sVolume
		{
			get { return GetDouble("Volume", true).Value; }
		}

		public Double? sECD
		{
		   get { return GetDouble("ECD", true); }
		}

		public Byte HoleType
		{
			get { return GetByte("HoleType", true).Value; }
			set { SetValue("HoleType", value); }
		}

		public String Name
		{
			get { return GetAsString("Name"); }
			set { SetValue("Name", value); }
		}

		public HCData HCData
		{
			get { return Childs("AS_HCData").First as HCData; }
		}

		public PLData PLData
		{
			get { return Childs("AS_PLData").First as PLData; }
		}
		#endregion properties

		#region ICumulativePressureLoss Members

		Double? ICumulativePressureLoss.GetValue(PLData aRecipient) 
		{
			// Starts from the recipient's own loss and adds the loss of every section before the
			// one holding that recipient. Double? addition gives null when either side is null, so
			// one missing loss makes the total null. If no section holds the recipient, every
			// section's loss is added.
			Double? ret = aRecipient.sPressureLoss;
			foreach (AnnularSection aSection in List)
			{
				if (aSection.PLData == aRecipient)
					break;
				if (aSection.PLData != null)
					ret = ret + aSection.PLData.sPressureLoss;
			}
			return ret;
		}

		#endregion
		
		#region constructors
		public AnnularSection(DMObjectList aList) : base(aList) { }
		#endregion constructors
	}

	#endregion AnnularSection
}
