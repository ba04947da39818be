/*
 * Water-based mud properties with chloride and CEC values and a solids-analysis choice. The
 * SolidsAnalysis byte indexes saRSCode. The object keeps a child under the selected relation and
 * clears the others, refreshing this when created and whenever SolidsAnalysis changes.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Messages;

namespace DataModel
{
	[RealisationOf("MPWaterBase")]
	public class MPWaterBase : DMObject
	{
		public MPWaterBase(DMObjectList aList) : base(aList) { }

		public Nullable<double> sChlorides { get { return GetDouble("Chlorides"); } set { SetValue("Chlorides", value); } }
		public Nullable<double> sCECMud { get { return GetDouble("CECMud"); } set { SetValue("CECMud", value); } }
		public Nullable<double> sCECShale { get { return GetDouble("CECShale"); } set { SetValue("CECShale", value); } }

		/// <summary>
		/// Indexed by SolidsAnalysis, so valid values are 0 to 2. Any other value throws
		/// IndexOutOfRangeException in UpdateSolidsAnalysis and SA.
		/// </summary>
		static string[] saRSCode = new string[] { "WB_SAWeighted", "WB_SAUnweighted", "WB_SAFormate" };
		#region
		public byte SolidsAnalysis
		{
			get { return GetByte("SolidsAnalysis", false).Value; }
			set { SetValue("SolidsAnalysis", value); }
		}

		/// <summary>
		/// For example, SolidsAnalysis 1 clears the WB_SAWeighted and WB_SAFormate children and
		/// creates a WB_SAUnweighted child only if none exists, so an existing child keeps its
		/// data.
		/// </summary>
		void UpdateSolidsAnalysis()
		{
			// delete old childs
			// add new childs
			int count = saRSCode.Length;
			string rsCode;
			for (int i = 0; i < count; i++)
			{
				rsCode = saRSCode[i];
				if (saRSCode[SolidsAnalysis] != rsCode)
					Childs(rsCode).Clear();
				else
					if (Childs(rsCode).First == null)
						Childs(rsCode).New();
			}

		}
		protected override void InternalFillNew()
		{
			UpdateSolidsAnalysis();
		}


		protected override void OnValueChange(Kernel.Description.Attribute aAttribute, object aOldValue)
		{
			if (((CustomDescription)aAttribute).Code.Equals("SolidsAnalysis"))
				UpdateSolidsAnalysis();
		}

		/// <summary>
		/// The child of the currently selected relation, or null when it has none.
		/// </summary>
		public DMObject SA { get { return Childs(saRSCode[SolidsAnalysis]).First; } }


		#endregion
		public new MudProperties Owner { get { return base.Owner as MudProperties; } }

	}

}
