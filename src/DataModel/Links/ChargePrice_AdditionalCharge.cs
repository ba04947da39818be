using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
	[RealisationOf("ChargePrice_AdditionalCharge")]
	public class ChargePrice_AdditionalCharge : DMLink
	{
		/// <summary>
		/// Можно ли использовать данный объект.
		/// </summary>
		/// <param name="aObject">Проверяемый в данном линке объект.</param>
		protected override bool InternalCanBeUsed(DMObject aObject)
		{
			return !(Owner.Owner as Contract).IsAdditionalChargeInChargePrices(aObject as AdditionalCharge);
		}

		public ChargePrice_AdditionalCharge(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor)
		{
		}
	}
}
