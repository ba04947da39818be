/*
 * Charge price object that holds a Price and a link to an AdditionalCharge. Its display text is
 * the charge's name when one is set.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
	[RealisationOf("ChargePrice")]
	public class ChargePrice : DMObjectEx
	{
		/// <summary>
		/// Цена
		/// </summary>
		public double Price 
		{
			// Value on a missing price throws InvalidOperationException rather than giving zero.
			get { return GetDouble("Price", true).Value; }
			set { SetValue("Price", value); }
		}

		/// <summary>
		/// Описание операции
		/// </summary>
		public AdditionalCharge AdditionalCharge
		{
			get { return GetLink("ChargePrice_AdditionalCharge").Object as AdditionalCharge; }
			set { this.GetLink("ChargePrice_AdditionalCharge").Object = value; }
		}

		#region implementation
		public override string ToString()
		{
			// Falls back to the descriptor name when no charge is linked or the charge's name is
			// empty.
			if (AdditionalCharge != null && AdditionalCharge.Name.Length > 0)
				return AdditionalCharge.Name;
			return Descriptor.Name;
		}
		#endregion
		public ChargePrice(DMObjectList aList) : base(aList)
		{
		}
	}

}
