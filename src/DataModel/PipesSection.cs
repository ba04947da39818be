/*
 * Models one pipe section in an ordered column of sections and derives its geometry from the
 * linked Pipe and its own length. Tops are cumulative: a section's top is the sum of the lengths
 * of the sections before it, and its bottom adds its own length. When the owning ColumnPipe
 * calculates the first section, that section's Length comes from the column's remaining length
 * instead of stored data. Pressure loss is accumulated over the list as in AnnularSection. A link
 * class limits which pipes a section may use.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
	#region PipesSection

	[RealisationOf("PipesSection")]
	public class PipesSection : DMObjectEx, IDepthInterval, ICumulativePressureLoss
	{
		#region domain methods

		public object GetODm()
		{
			ObjectRSNotSpecifiedException.Check(this, "PipesSection_Pipe");
			return Pipe.sODm;
		}

		public object GetName()
		{
			// Without a pipe, the name is just the Number. Otherwise it is SequenceNumber, a dot
			// and the pipe name, so sequence 2 with a pipe named X gives 2.X.
			if (Pipe == null)
				return this.Number.ToString();
			return string.Format("{0}.{1}", SequenceNumber, Pipe.Name);
		}

		public object GetNumber()
		{
			// Numbering is one-based, taken from the list position.
			return Index + 1;
		}

		public object GetTop()
		{
			Double aRes = 0;
			// For example, with lengths 100, 200 and 50, the third section's top is 300.
			foreach (PipesSection aSection in List)
			{
				if (aSection == this)
					break;
				aRes += aSection.sLength;
			}
			return aRes;
		}

		public object GetBottom()
		{
			return sTop + sLength;
		}

		public object GetVolume()
		{
			ObjectRSNotSpecifiedException.Check(this, "PipesSection_Pipe");
			// Volume uses the outer diameter only, capacity the inner diameter only, and
			// displacement the ring between them. Diameters are divided by 1000 first, and each
			// method throws if no pipe is linked.
			return CalcLibrary.Volume.Cilinder(Pipe.sODm / 1000, sLength);
		}

		public object GetDisplacement()
		{
			ObjectRSNotSpecifiedException.Check(this, "PipesSection_Pipe");
			return CalcLibrary.Volume.Cilinder(Pipe.sODm / 1000, Pipe.sIDm / 1000, sLength);
		}

		public object GetCapacity()
		{
			ObjectRSNotSpecifiedException.Check(this, "PipesSection_Pipe");
			return CalcLibrary.Volume.Cilinder(Pipe.sIDm / 1000, sLength);
		}

		#endregion domain methods

		#region properties

		public Pipe Pipe
		{
			get { return GetLink("PipesSection_Pipe").Object as Pipe; }
			set { GetLink("PipesSection_Pipe").Object = value; }
		}

		public String Name
		{
			get { return GetAsString("Name"); }
		}

		public int Number
		{
			get { return GetInt32("Number", false).Value; }
			set { SetValue("Number", value); }
		}

		public int SequenceNumber
		{
			get { return GetInt32("SequenceNumber", false).Value; }
			set { SetValue("SequenceNumber", value); }
		}

		public Double sODm
		{
			get { return GetDouble("ODm", true).Value; }
		}

		public Double sLength
		{
			get { return GetDouble("Length", true).Value; }
			set { SetValue("Length", value, true); }
		}

		public Double sTop
		{
			get { return GetDouble("Top", true).Value; }
		}

		public Double sBottom
		{
			get { return GetDouble("Bottom", true).Value; }
		}

		public Double? sCapacity
		{
			get { return GetDouble("Capacity", true); }
		}

		public override object GetSourceValue(int aIndex, Boolean aCatchError)
		{
			// Only the first section's Length is replaced, and only when its ColumnPipe calculates
			// the first section. It becomes the column's maximum length minus
			// sColumnLengthForCalcFirstSection, for example 3000 minus 2400 gives 600, or null
			// when no maximum is set. All other attributes and sections use the base value.
			if (Descriptor.Attributes[aIndex].Code.Equals("Length") && Index == 0 && ColumnPipe != null && ColumnPipe.IsFirstSectionPipeCalculated)
			{
				if (ColumnPipe.sMaxColumnLength != null)
					return ColumnPipe.sMaxColumnLength.Value - ColumnPipe.sColumnLengthForCalcFirstSection;
				else
					return null;
			}
			return base.GetSourceValue(aIndex, aCatchError);
		}

		public Double ODm
		{
			get { return GetDouble("ODm", false).Value; }
		}

		public Double IDm
		{
			get { return GetDouble("IDm", false).Value; }
		}

		public PLData PLData
		{
			get { return Childs("PS_PLData").First as PLData; }
		}

		#endregion properties
			
		#region public methods

		public static void ReadData(DMObjectList aFrom, DMCalcObjectList aTo, double aBottom)
		{
			// Walks the source from its last section upward, copying each pipe and trimming
			// lengths to the remaining depth aBottom until that depth is used up. With sections
			// 100, 200 and 300 and aBottom 450, the last section gets 300 and the middle one gets
			// 150, and then the loop stops.
			for (int i = aFrom.Count - 1; i >= 0; i--)
			{
				PipesSection aTankSection = aFrom[i] as PipesSection;
				ObjectRSNotSpecifiedException.Check(aTankSection, "PipesSection_Pipe");
				PipesSection aNew = (aTo != null ? aTo.New(0) : aTo.New()) as PipesSection;
				if (aTo == null)
				{
					aNew.SequenceNumber = 0;
				}
                aNew.Pipe = aTankSection.Pipe;
				aNew.sLength = Math.Min(aBottom, aTankSection.sLength);
				aBottom -= aTankSection.sLength;
				if (aBottom <= 0)
				{
					return;
				}
			}
		}

		#endregion public methods

		#region IDepthInterval Members

		public double Top
		{
			get { return sTop; }
		}

		public Double? Bottom
		{
			get { return sBottom; }
		}

		public IDepthInterval ParentDepthInterval
		{
			get { throw new NotImplementedException(); }
		}

		#endregion

		#region support and internal properties

		public bool IsUsedInColumn
		{
			get 
			{
				// A section counts as used only with a linked pipe whose outer and inner diameters
				// are positive, outer larger than inner, and an empty Length indexer text.
				return Pipe != null && Pipe.sODm > 0 && Pipe.sIDm > 0 && Pipe.sODm > Pipe.sIDm && this["Length"] == string.Empty;
			}
		}

		public ColumnPipe ColumnPipe
		{
			get
			{
				return Owner as ColumnPipe;
			}
		}

		#endregion support properties

		#region overriden methods

		public override string ToString()
		{
			// A missing pipe shows ?? for diameter and weight. Unit abbreviations come from the
			// data manager for the hole-size and pipe-weight domains.
			return string.Format("{0} {1}, {2} {3}, {4}", Pipe != null ? Pipe.GetAsString("ODm") : "??", this.DataManager.GetMUAbreviation(DMConstants.domain_HoleSize), 
                Pipe != null ? Pipe.GetAsString("Weight") : "??", this.DataManager.GetMUAbreviation(DMConstants.domain_PipeWeight),
                (Pipe != null ? Pipe.GetValue("Name") : ""));
		}

		#endregion

		#region constructors
		public PipesSection(DMObjectList aList) : base(aList) { }
		#endregion constructors


        Double? ICumulativePressureLoss.GetValue(PLData aRecipient)
        {
            // Same accumulation as in AnnularSection: the recipient's loss plus the losses of
            // every earlier section, and null if any of them is null.
            Double? ret = aRecipient.sPressureLoss;
            foreach (PipesSection ps in List)
            {
                if (ps.PLData == aRecipient)
                    break;
                if (ps.PLData != null)
                    ret = ret + ps.PLData.sPressureLoss;
            }
            return ret;
        }
	}
	#endregion PipesSection

	namespace Links
	{
		#region PipesSection_Pipe

		[RealisationOf("PipesSection_Pipe")]
		public class PipesSection_Pipe : DMLink
		{
			#region Methods
			protected override bool InternalCanBeUsed(DMObject aObject)
			{
				// Any non-pipe object, and any section not owned by a column pipe, is accepted.
				// Otherwise the column decides.
				IColumnPipe columnPipe = Owner is PipesSection ? (Owner as PipesSection).ColumnPipe : null;

				if (!(aObject is Pipe) || columnPipe == null)
					return true;

				return columnPipe.CanBeUsedPipeInColumn(aObject as Pipe);
			}
			#endregion

			#region constructors
			public PipesSection_Pipe(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
			#endregion constructors
		}
		#endregion PipesSection_Pipe

	}
}
