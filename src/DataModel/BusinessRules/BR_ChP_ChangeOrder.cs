/*
 * Business rule that keeps a checkpoint list ordered by time: a new Time value is accepted only if
 * it lies strictly between the times of its neighbours in the list.
 */
using System;
using System.Collections.Generic;
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.BusinessRules
{
	[RealisationOf("BR_ChP_ChangeOrder")]
	public class BR_ChP_ChangeOrder : CustomBusinessRule, IAttributeChangingBR
	{
		#region IAttributeChangingBR Members

		public bool Check(DMObject aObject, Kernel.Description.Attribute aAttribute, object aNewValue)
		{
			if (aObject is Checkpoint && ((CustomDescription)aAttribute).Code.Equals("Time"))
			{
				// The first item has no lower neighbour and gets zero as its bound, and the last
				// gets MaxValue; e.g. neighbours at 08:00 and 10:00 accept 09:00 but reject 08:00
				// and 10:00.
				TimeSpan b = aObject == aObject.List.First ? TimeSpan.Zero : (aObject.List[aObject.Index - 1] as Checkpoint).Time,
					a = aObject == aObject.List.Last ? TimeSpan.MaxValue : (aObject.List[aObject.Index + 1] as Checkpoint).Time;
				return ((TimeSpan)aNewValue > b && (TimeSpan)aNewValue < a);
			}
			return true;
		}
		#endregion
	}
}
