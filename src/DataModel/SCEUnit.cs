/*
 * Solids control equipment unit stored as a DMObject. It has typed properties over its name,
 * description, RPM, cone and screen attributes, and link-backed properties for its type,
 * manufacturer and screens layout. GetDescription joins the set values into one labelled line.
 */
using System;
using System.Collections.Generic;
using Kernel.Data;

namespace DataModel
{
    [Kernel.RealisationOf( "SCEUnit" )]
    public class SCEUnit : DMObject
    {

        #region Overriden methods

        /// <summary>
        /// Appends "label=value; " for each set value in fixed order: cone count, cone size, screen
        /// count, screens layout, RPM. Numeric labels carry units from GetNameWithMU, while the
        /// layout uses its relationship name and the layout's Name. The final separator is then
        /// cut: cones 4 and RPM 1800 give "&lt;cones label&gt;=4; &lt;RPM label&gt;=1800", and
        /// nothing set gives an empty string.
        /// </summary>
        public object GetDescription()
        {
            string aDescr = string.Empty;

            aDescr += (ConesQuantity == null ? string.Empty : string.Format("{0}={1}; ", Descriptor.Attributes[DMConstants.attSCEUnit_ConesQuantity].GetNameWithMU(DataManager), ConesQuantity));
            aDescr += (ConeSize == null ? string.Empty : string.Format("{0}={1}; ", Descriptor.Attributes[DMConstants.attSCEUnit_ConeSize].GetNameWithMU(DataManager), ConeSize));
            aDescr += (ScreensQuantity == null ? string.Empty : string.Format("{0}={1}; ", Descriptor.Attributes[DMConstants.attSCEUnit_ScreensQuantity].GetNameWithMU(DataManager), ScreensQuantity));
            aDescr += (SCEScreensLayout == null ? string.Empty : string.Format("{0}={1}; ", Descriptor.GetRS(DMConstants.rel_SCEUnit_SCEScreensLayout).Name, SCEScreensLayout.Name));
            aDescr += (RPM == null ? string.Empty : string.Format("{0}={1}; ", Descriptor.Attributes[DMConstants.attSCEUnit_RPM].GetNameWithMU(DataManager), RPM));
            return aDescr.EndsWith("; ") ? aDescr.Remove(aDescr.LastIndexOf("; ")) : aDescr;
        }

        #endregion

        #region Delegated Properties

        /// <summary>
        /// Link-backed properties read the object through its link, giving null when it is not of
        /// the expected type; setters assign straight to the link's Object.
        /// </summary>
        public SCEType SCEType
        {
            get
            {
                return ( ( DMLink ) GetLink(DMConstants.rel_SCEUnit_SCEType )).Object as SCEType;
            }
            set
            {
                ( ( DMLink ) GetLink(DMConstants.rel_SCEUnit_SCEType) ).Object = value;
            }
        }

        public Organization Manufacturer
        {
            get
            {
                return ( ( DMLink ) GetLink(DMConstants.rel_SCEUnit_Manufacturer) ).Object as Organization;
            }
            set
            {
                ( ( DMLink ) GetLink(DMConstants.rel_SCEUnit_Manufacturer) ).Object = value;
            }
        }

        public SCEScreensLayout SCEScreensLayout
        {
            get
            {
                return ( ( DMLink ) GetLink(DMConstants.rel_SCEUnit_SCEScreensLayout) ).Object as SCEScreensLayout;
            }
            set
            {
                ( ( DMLink ) GetLink(DMConstants.rel_SCEUnit_SCEScreensLayout) ).Object = value;
            }
        }

        #endregion

        #region Properties

        public string Name
        {
            get
            {
                return GetAsString(DMConstants.attSCEUnit_Name);
            }
            set
            {
                SetValue(DMConstants.attSCEUnit_Name, value);
            }
        }

        /// <summary>
        /// Read-only here, and GetDescription builds its own text without it.
        /// </summary>
        public string Description
        {
            get
            {
                return GetAsString(DMConstants.attSCEUnit_Description);
            }
        }

        /// <summary>
        /// Numeric attributes are nullable, and a null value is one GetDescription leaves out.
        /// </summary>
        public double? RPM
        {
            get
            {
                return GetDouble(DMConstants.attSCEUnit_RPM, false);
            }
            set
            {
                SetValue(DMConstants.attSCEUnit_RPM, value);
            }
        }

        public double? ConeSize
        {
            get
            {
                return GetDouble(DMConstants.attSCEUnit_ConeSize, false);
            }
            set
            {
                SetValue(DMConstants.attSCEUnit_ConeSize, value);
            }
        }

        public int? ConesQuantity
        {
            get
            {
                return GetInt32(DMConstants.attSCEUnit_ConesQuantity, false);
            }
            set
            {
                SetValue(DMConstants.attSCEUnit_ConesQuantity, value);
            }
        }

        public int? ScreensQuantity
        {
            get
            {
                return GetInt32(DMConstants.attSCEUnit_ScreensQuantity, false);
            }
            set
            {
                SetValue(DMConstants.attSCEUnit_ScreensQuantity, value);
            }
        }

        #endregion

        #region Constructors

        public SCEUnit(DMObjectList aList)
            : base(aList)
        {
        }

        #endregion Constructors
    }
}
