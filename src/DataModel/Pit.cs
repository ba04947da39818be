/*
 * Defines pit statuses and pits. PitStatus exposes fixed IDs for active, reserve and nonactive,
 * and looks statuses up by ID. A pit's volume is the sum of its product contents' volumes.
 * TransfereVolume moves a fraction of each product and of the pit cost to another pit, or discards
 * it. GetVolumeInPits totals pit volumes filtered by status.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
	#region PitStatus
	[RealisationOf("PitStatus")]
	public class PitStatus : DMObject
	{
		public const long Active = 1000;
		public const long Reserve = 2000;
		public const long Nonactive = 3000;

		#region constructors
		public PitStatus(DMObjectList aList) : base(aList) { }
		#endregion constructors

		#region static
		public static PitStatus GetInstance(DataManager aDataManager, long aID)
		{
			return aDataManager.GetObjects("DM_PitStatuses").GetObject(aID) as PitStatus;
		}
		#endregion
	}
	#endregion PitStatus

	#region Pit
	/// <summary>
	/// Pit
	/// </summary>
	[RealisationOf("Pit")]
	public class Pit : DMObject
	{
		#region domain methods
		public object GetVolume()
		{
			// Volume is derived from the Products children rather than stored on the pit.
			return Products.SumDouble("Volume", true);
		}
		#endregion domain methods

		#region Properties

		public Double sCapacity
		{
			get { return GetDouble("Capacity", true).Value; }
			set { SetValue("Capacity", value, true); }
		}

		public Double sVolume
		{
			get { return GetDouble("Volume", true).Value; }
		}
		#endregion properties
		
		#region public attributes
		#region attributes

		public String Name
		{
			get { return GetAsString("Name"); }
			set { SetValue("Name", value); }
		}

		public Double Cost
		{
			get { return GetDouble("Cost", false).Value; }
			set { SetValue("Cost", value, false); }
		}

		public String FluidType
		{
			get { return GetAsString("FluidType"); }
			set { SetValue("FluidType", value); }
		}

		public Double Capacity
		{
			get { return GetDouble("Capacity", false).Value; }
			set { SetValue("Capacity", value, false); }
		}

		public Double Volume
		{
			get { return GetDouble("Volume", false).Value; }
		}
		#endregion

		#region links

		public DMLink PitStatusLink
		{
			get { return GetLink("Pit_PitStatus"); }
		}

		public PitStatus PitStatus
		{
			get { return PitStatusLink.Object as PitStatus; }
			set { PitStatusLink.Object = value; }
		}

		public DMLink PitTypeLink
		{
			get { return GetLink("Pit_PitType"); }
		}

		public PitType PitType
		{
			get { return PitTypeLink.Object as PitType; }
			set { PitTypeLink.Object = value; }
		}

		public DMObjectList Products
		{
			get { return Childs("Pit_Products"); }
		}

		public DMObjectList HoldProducts
		{
			get { return Childs("Pit_HoldProducts"); }
		}

		public VolumeAccounting HoldVolume
		{
			get { return Childs("Pit_HoldVolume").First as VolumeAccounting; }
		}
		#endregion

		#endregion public attributes

		#region public methods

		public static Pit Find(DMObjectList aList, String aName)
		{
			foreach (Pit aPit in aList)
			{
				// Returns the first pit whose name is exactly equal, compared case-sensitively, or
				// null when none matches.
				if (aPit.Name.Equals(aName))
					return aPit;
			}
			return null;
		}

		public void TransfereVolume(Double aVolume, Pit aDestination, MudAction aAction)
		{
			if (aVolume == 0)
				return;

			// The requested volume is converted to the US unit system and compared with the Volume
			// attribute read with false. The method throws before anything is moved.
			Double currentVolumeUS = (Double)UnitSystem.GetValueInUS(DataManager.UnitSystem, DMConstants.domain_Volume, aVolume);
			Double thisPitVolume = Volume;
			if (currentVolumeUS > thisPitVolume)
				throw new ObjectCustomException(aAction, "Volume of the mud in the tank is less than subtracted");

			Double tVol = sVolume;
			// Moving 20 from a pit of 80 gives a factor of 0.25, so a quarter of each product
			// volume and of the cost leaves. Factors above 0.99999 become 1, so rounding leaves no
			// remainder.
			Double aFactor = Math.Min(1, aVolume / tVol);
			if (aFactor > 0.99999)
				aFactor = 1;
			foreach (ProductContent product in Products)
			{
				// With no destination, the moved share is simply removed.
				if (aDestination != null)
					ProductContent.Add(aDestination.Products, product.Product, product.sVolume * aFactor);
				product.sVolume -= product.sVolume * aFactor;
			}
			// A full transfer also removes the emptied product rows.
			if (aFactor == 1)
			{
				Products.Clear();
			}
			if (aDestination != null)
				aDestination.Cost += Cost * aFactor;
			Cost -= Cost * aFactor;
		}

		public static Double GetVolumeInPits(DMObjectList aList, Boolean aActive, Boolean aReserve, Boolean aNonactive)
		{
			Double res = 0;
			foreach (Pit pit in aList)
			{
				// Pits are matched by their status link's object ID against the fixed constants,
				// so a pit with any other status, or none, is never counted. Negative volumes
				// count as zero.
				if ((pit.PitStatusLink.ObjectID == PitStatus.Active && aActive == true)
					|| (pit.PitStatusLink.ObjectID == PitStatus.Reserve && aReserve == true)
					|| (pit.PitStatusLink.ObjectID == PitStatus.Nonactive && aNonactive == true))
				{
					res += Math.Max(0, pit.sVolume);
				}
			}
			return res;
		}
		#endregion public methods

		#region constructors
		public Pit(DMObjectList aList) : base(aList) { }
		#endregion constructors
	}
	#endregion Pit
}
