/*
 * Time spent on one activity within a mud report. The activity is held by the object's first link,
 * Duration is stored as a TimeSpan attribute, and Find locates an entry by the linked activity's
 * ID.
 */
using System;
using Kernel.Data;

namespace DataModel
{
    [Kernel.RealisationOf( "WorkDuration" )]
    public class WorkDuration : DMObject
    {
        #region Constructors

        public WorkDuration(DMObjectList aList)
            : base(aList)
        {
        }

        #endregion Constructors

        #region Delegated properties

        public Activity Activity
        {
            get
            {
                return ActivityLink.Object as Activity;
            }
            set
            {
                ActivityLink.Object = value;
            }
        }

        /// <summary>
        /// Always link 0, so the activity link must stay the first link of this object.
        /// </summary>
        public DMLink ActivityLink
        {
            get
            {
                return GetLink(0);
            }
        }

        public AWD AWD
        {
            get
            {
                if (MudReport == null)
                    return null;
                return MudReport.AWD;
            }
        }

        public MudReport MudReport
        {
            get
            {
                return Owner as MudReport;
            }
        }

        #endregion Delegated properties

        #region Properties

        public TimeSpan Duration
        {
            get
            {
                // Unboxes the stored value; an attribute not holding a TimeSpan makes the cast
                // throw.
                return ( ( TimeSpan ) GetValue( DMConstants.attWorkDuration_Duration ) );
            }
            set
            {
                SetValue(DMConstants.attWorkDuration_Duration, value);
            }
        }

        #endregion Properties

        #region Overriden methods

        public override string ToString()
        {
            if (Activity == null)
                return string.Empty;
            else
                return Activity.Name;
        }

        #endregion Overriden methods

        #region Auxiliar methods

        /// <summary>
        /// Linear scan returning the first entry whose activity link ID equals aActivity, or null;
        /// every item must be a WorkDuration, or the foreach cast throws.
        /// </summary>
        public static WorkDuration Find( DMObjectList aList, long aActivity)
        {
            foreach ( WorkDuration wd in aList )
            {
                if ( wd.ActivityLink.ObjectID == aActivity)
                    return wd;
            }
            return null;
        }

        #endregion Auxiliar methods
    }
}
