/*
 * Stores well construction detail records and converts them to and from CalcLibrary's WellDesign
 * details. FillList appends one stored record for each calculation detail, and FillWC appends one
 * calculation detail for each record. Each dimension has two accessors: the s-prefixed one reads
 * and writes with the flag true, and the plain one only reads with the flag false.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
	[RealisationOf("WCDetail")]
	public class WCDetail : DMObject
	{
		public WCDetail(DMObjectList aList):base(aList )
		{
		}

		public double sTop 
		{
			get
			{
				return this.GetDouble("Top",true).Value;
			}
			set
			{
				this.SetValue("Top",value,true);
			}
		}

		public double sBottom 
		{
			get
			{
				return this.GetDouble("Bottom",true).Value;
			}
			set
			{
				this.SetValue("Bottom",value,true);
			}
		}

		public double sLength 
		{
			get
			{
				return this.GetDouble("Length",true).Value;
			}
			set
			{
				this.SetValue("Length",value,true);
			}
		}

		public double sODm 
		{
			get
			{
				return this.GetDouble("ODm",true).Value;
			}
			set
			{
				this.SetValue("ODm",value,true);
			}
		}

		public double sIDm 
		{
			get
			{
				return this.GetDouble("IDm",true).Value;
			}
			set
			{
				this.SetValue("IDm",value,true);
			}
		}
		
		
		
		public double Top
		{
			get
			{
				return this.GetDouble("Top",false).Value;
			}
		}

		public double Bottom
		{
			get
			{
				return this.GetDouble("Bottom",false).Value;
			}
		}

		public double Length
		{
			get
			{
				return this.GetDouble("Length",false).Value;
			}
		}

		public double ODm
		{
			get
			{
				return this.GetDouble("ODm",false).Value;
			}
		}

		public double IDm
		{
			get
			{
				return this.GetDouble("IDm",false).Value;
			}
		}

		public byte DetailType
		{
			get{return GetByte("DetailType",false).Value;}
			set{SetValue("DetailType",value);}
		}

		/// <summary>
		/// Worked out from the s-prefixed bounds, not from the stored Length; for example, top 1500
		/// and bottom 1800 give 300.
		/// </summary>
		public object GetLength()
		{			
			return this.sBottom-this.sTop;
		}

		public object GetVolume()
		{			
			// The diameters are divided by 1000 before the cylinder volume, so 244.5 becomes
			// 0.2445. The length used is the stored sLength, not GetLength.
			return CalcLibrary.Volume.Cilinder(this.sODm/1000,this.sIDm/1000,this.sLength);
		}

		public static void FillList(DMObjectList aList, CalcLibrary.WellDesign.WellConstruction aSource)
		{
			foreach (CalcLibrary.WellDesign.WCDetail detail in aSource.Details)
			{
				// Length is not copied, so a new record's stored length stays unset. Casting the
				// Tag throws InvalidCastException when the source tag is some other type.
				WCDetail newDetail = aList.New() as WCDetail;
				newDetail.sTop = detail.Top;
				newDetail.sBottom =  detail.Bottom;
				newDetail.sODm =  detail.OD;
				newDetail.sIDm = detail.ID;
				newDetail.DetailType = (byte)detail.DetailType;
				newDetail.Tag = (DMObject)detail.Tag;
			}
		}

		public static void FillWC(DMObjectList aList,CalcLibrary.WellDesign.WellConstruction aWC)
		{
			foreach (WCDetail detail in aList)
			{
				// The byte DetailType goes through int to the WCDetailType enum, so values stored
				// by FillList convert back to the same enum member.
				CalcLibrary.WellDesign.WCDetail nDetail = 
					new CalcLibrary.WellDesign.WCDetail(detail.sTop,detail.sBottom,detail.sODm,detail.sIDm,detail.Tag,
					                                (CalcLibrary.WellDesign.WCDetailType)(int)detail.DetailType);
				aWC.Details.Add(nDetail);
			}
		}

	}
}
