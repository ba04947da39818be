/*
 * Well construction data object whose calculated columns aggregate its hole, pipe, surface and
 * annular section lists. Depth conversions and rig values are delegated to an owner implementing
 * IWellConstructionOwner. Get methods compute values, while the s properties read the stored
 * attribute of the matching name and call .Value, so they require that value to be present.
 * Circulation volume is built from the stored SE volume, drill-string capacity and annular volume.
 * The hole-volume-with-pipe result is cached against DataManager.LastModification, and the object
 * also serves as a depth interval from RKB to total depth.
 */
using System;
using Kernel;
using Kernel.Description;
using Kernel.Data;
using Kernel.Data.DataModelRealisations;
using CalcLibrary;
using CalcLibrary.WellDesign;

namespace DataModel
{
	#region Wellbore Construction Data

	[RealisationOf("WellConstruction")]
	public class WellConstruction : DMObject, IAnnularSectionOwner, IOpenHoleWashoutSource, IDeviated, IDepthInterval
	{
		public WellConstruction(DMObjectList aList) : base(aList) { }

        /// <summary>
        /// Holds the cached hole volume minus drill-string displacement. lastUpdate holds the
        /// DataManager.LastModification it was computed for; it starts at -1, so a first call with
        /// a modification count of 0 or more computes the value.
        /// </summary>
        private double HVWP;
        private int lastUpdate = -1;

		#region Calc Columns

        /// <summary>
        /// Total depth is the larger of the last hole section's bottom and RKB; for example, bottom
        /// 2500 and RKB 25 give 2500. With no sections the result is RKB.
        /// </summary>
        public object GetDepth()
        {
            // Define high point as HS.sDepth and RKB depth
            HoleSection lastHS = HoleSections.Last as HoleSection;
            double aDepth = Math.Max(lastHS == null ? 0 : lastHS.sBottom, sRKB);
            
            return aDepth;
        }

        /// <summary>
        /// Converts total depth to TVD using the owner's conversion.
        /// </summary>
        public object GetDepthTVD()
        {
            IWellConstructionOwner wc = Owner as IWellConstructionOwner;
            return wc.GetTVD(sDepth);
        }

        /// <summary>
        /// Bit position is the summed length of all pipe sections.
        /// </summary>
        public object GetBitPosition()
        {
            return PipeSections.SumDouble("Length", true);
        }

        public object GetBitPositionTVD()
        {
            IWellConstructionOwner wc = Owner as IWellConstructionOwner;
            return wc.GetTVD(sBitPosition);
        }

        public object GetSEVolume()
        {
            return SurfaceEquipment.SumDouble("Volume", true);
        }

        public object GetAnnularVolume()
        {
            return AnnularSections.SumDouble("Volume", true);
        }

        public object GetDSCapacity()
        {
            return PipeSections.SumDouble("Capacity", true);
        }

        public object GetDSVolume()
        {
            return PipeSections.SumDouble("Volume", true);
        }

        public object GetDSDisplacement()
        {
            return PipeSections.SumDouble("Displacement", true);
        }

        public object GetHoleVolume()
        {
            return HoleSections.SumDouble("Volume", true);
        }

        /// <summary>
        /// Recomputes only when the data changed since the last call, taking hole volume and
        /// displacement from the calculated getters.
        /// </summary>
        public object GetHoleVolumeWithPipe()
        {
            if (lastUpdate < DataManager.LastModification)
            {
                HVWP = (double)GetHoleVolume() - (double)GetDSDisplacement();
            }
            lastUpdate = DataManager.LastModification;
            return HVWP;
        }

        public object GetCirculationVolume()
        {
            return sSEVolume + sDSCapacity + sAnnularVolume;
        }

        public object GetRKB()
        {
            IWellConstructionOwner wc = Owner as IWellConstructionOwner;
            return wc.RKB;
        }

        public object GetSeaDepth()
        {
            IWellConstructionOwner wc = Owner as IWellConstructionOwner;
            return wc.SeaDepth;
        }

        /// <summary>
        /// Shoe depth is the deepest bottom among Casing hole sections; for example, casings ending
        /// at 500 and 1800 give 1800. The result is null when there is no casing.
        /// </summary>
        public object GetShoeDepth()
        {
            double? Shoe = null;
            foreach (HoleSection hs in HoleSections)
            {
                if (hs.sHSType == HDSectionType.Casing)
                {
                    if (!Shoe.HasValue)
                        Shoe = hs.sBottom;
                    else
                        Shoe = Shoe.Value < hs.sBottom ? hs.sBottom : Shoe;
                }
            }
            return Shoe;
        }
		#endregion

		#region Atributes
		public double sDepth { get { return GetDouble("Depth", true).Value; } }
		public double sBitPosition { get { return GetDouble("BitPosition", true).Value; } }
		public double sRKB { get { return GetDouble("RKB", true).Value; } }
		public double sSeaDepth { get { return GetDouble("SeaDepth", true).Value; } }
        public double? sShoeDepth { get { return GetDouble("ShoeDepth", true); } }
        public double sAnnularVolume { get { return GetDouble("AnnularVolume", true).Value; } }
		public double sDSCapacity { get { return GetDouble("DSCapacity", true).Value; } }
		public double sDSVolume { get { return GetDouble("DSVolume", true).Value; } }
		public double sDSDisplacement { get { return GetDouble("DSDisplacement", true).Value; } }
		public double sHoleVolume { get { return GetDouble("HoleVolume", true).Value; } }
		public double sHoleVolumeWithPipe { get { return GetDouble("HoleVolumeWithPipe", true).Value; } }
        public double sCirculationVolume { get { return GetDouble("CirculationVolume", true).Value; } }
		public double sSEVolume { get { return GetDouble("SEVolume", true).Value; } }
		#endregion

		#region Relationships
        public DMObjectList HoleSections { get { return Childs("WC_HoleSections"); } }
        public DMObjectList PipeSections { get { return Childs("WC_PipeSections"); } }
        public DMObjectList SurfaceEquipment { get { return Childs("WC_SESections"); } }
		public DMObjectList AnnularSections { get { return Childs("WC_AnnularSections"); } }

        public DMObjectList Profile { get { return Childs("WC_Profile"); } }
        public DMObjectList Details { get { return Childs("WC_Details"); } }
        public DMObjectList Lithology { get { return Childs("WC_LithologyStratigraphy"); } }

        /// <summary>
        /// Open-hole details contribute their inner diameter and all others their outer one; an
        /// empty list returns 0.
        /// </summary>
        public double GetMaxDiameter()
        {
            double maxDia = 0;
            foreach (WCDetail d in Details)
                maxDia = Math.Max(d.DetailType == (byte)WCDetailType.OpenHole ? d.IDm : d.ODm, maxDia);
            return maxDia;
        }
        
		/// <summary>
		/// Gives 0 when there are no hole sections.
		/// </summary>
		public double TopOfFirstSection 
		{
			get 
            { 
                return HoleSections.First != null ? (HoleSections.First as HoleSection).sTop : 0; 
            }
		}
		#endregion

        #region IOpenHoleWashoutSource Members

        /// <summary>
        /// Washout and depth conversion both come from the owner's IWellConstructionOwner.
        /// </summary>
        public double OpenHoleWashout
        {
            get { return (Owner as IWellConstructionOwner).OpenHoleWashout; }
        }

        public double GetTVD(double aDepth)
        {
            return (Owner as IWellConstructionOwner).GetTVD(aDepth);
        }

        public double GetHD(double aDepth)
        {
            return 0;
        }

        #endregion

        #region IDepthInterval Members

        /// <summary>
        /// As a depth interval the construction spans from RKB to total depth and has no parent
        /// interval.
        /// </summary>
        public double Top
        {
            get { return sRKB; }
        }

        public double? Bottom
        {
            get { return sDepth; }
        }

        public IDepthInterval ParentDepthInterval
        {
            get { return null; }
        }

        #endregion
    }
	#endregion
}
