/*
 * Generates reference rows: while the list is empty, InternalCalculate adds maxValue*2 items and
 * sets each one's ItemStepProperty to 0.5 times its position.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	using System;

	public class _BaseRefList: DMCalcObjectList
	{
		#region Source
		public _BaseRefList(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)	{}

		protected override bool Recalculate()
		{
			return Count==0;
		}

		protected virtual string ItemStepProperty
		{
			get{return "";}
		}

		protected override void InternalCalculate()
		{
			Double step=0.5;
			// With maxValue 40, i runs from 1 to 80, giving 0.5, 1.0 … 40.0.
			for(int i=1;i<=maxValue*2;i++)
			{
				DMObject o=New();
				o.SetValue(ItemStepProperty,step*i,true);
			}
		}
		#endregion
		protected int maxValue=54;
	}
}
