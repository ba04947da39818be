/*
 * Wraps an activity record that links to one SCE unit and reaches its mud report and AWD through
 * the owner chain. Its static Find matches activities by comparing the stored link ID with the
 * unit's ID, not by loading the linked object.
 */
using System;
using System.Collections;
using Kernel;
using Kernel.Description;
using Kernel.Data;

namespace DataModel
{
	[RealisationOf("ActivitySCU")]
	public class ActivitySCU: DMObject
	{
		public SCEUnit SCEUnit
		{
			get {return base.GetLink("ActivitySCU_SCEUnit").Object as SCEUnit;}
			set {base.GetLink("ActivitySCU_SCEUnit").Object=value;}		
		}

        public AWD AWD
        {
            // Null when the owner is not a MudReport, because MudReport then yields null through
            // the as cast.
            get { return (MudReport == null) ? null : MudReport.AWD; }
        }

        public MudReport MudReport 
        {
            get { return (this.Owner as MudReport);}
        }

		public TimeSpan ActivityTime
		{
			get {return (TimeSpan)GetValue("ActivityTime");}
			set {SetValue("ActivityTime",value);}
		}

		public string Description
		{
			get {return this.GetAsString("Description");}
		}

		public ActivitySCU(DMObjectList aList):base(aList) {}

        public override string ToString()
        {
            if (SCEUnit == null)
                return "";
            return SCEUnit.Name;
        }

        public static ActivitySCU Find(IList aActivityList, SCEUnit aUnit)
        {
        	// A null unit matches nothing, so the list is not scanned.
        	if (aUnit == null)
        		return null;
        	
        	foreach (ActivitySCU activity in aActivityList) {
				if (activity.GetLink("ActivitySCU_SCEUnit").ObjectID == aUnit.ID) 
					return activity;
			}
        	return null; 
        }
	}
}
