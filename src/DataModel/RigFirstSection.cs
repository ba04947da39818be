/*
 * The rig's first section, a riser or a conductor, held as a child of the rig. Which kind it is
 * comes from the rig's type. It links to a pipe and stores diameters, length and BOP stack length.
 * Length is overridden in GetSourceValue: 0 without a pipe, and RKB minus BOP stack length for a
 * riser.
 */
using Kernel;
using Kernel.Data;

namespace DataModel
{
    [RealisationOf("RigFirstSection")] 
    public class RigFirstSection : DMObjectEx
    {
        public Pipe Pipe
        {
            get { return this.GetLink("RigFirstSection_Pipe").Object as DataModel.Pipe; }
            set { this.GetLink("RigFirstSection_Pipe").Object = value; }
        }

        /// <summary>
        /// Null when the section is not owned by a Rig; IsRiser, IsConductor and ToString all allow
        /// for that.
        /// </summary>
        public Rig Rig
        {
            get { return Owner as Rig; }
        }

        public double ODm
        {
            get { return GetDouble("ODm", false).Value; }
            set { SetValue("ODm", value); }
        }
        public double IDm
        {
            get { return GetDouble("IDm", false).Value; }
            set { SetValue("IDm", value); }
        }
        public double Length
        {
            get { return GetDouble("Length", false).Value; }
            set { SetValue("Length", value); }
        }
        public double BOPStackLength
        {
            get { return GetDouble("BOPStackLength", false).Value; }
            set { SetValue("BOPStackLength", value); }
        }

        public double? sODm
        {
            get { return GetDouble("ODm", true); }
            set { SetValue("ODm", value, true); }
        }
        public double? sIDm
        {
            get { return GetDouble("IDm", true); }
            set { SetValue("IDm", value, true); }
        }
        public double sLength
        {
            get { return GetDouble("Length", true).Value; }
            set { SetValue("Length", value, true); }
        }

        public double sBOPStackLength
        {
            get { return GetDouble("BOPStackLength", true).Value; }
            set { SetValue("BOPStackLength", value, true); }
        }


        /// <summary>
        /// Diameters are taken from the linked pipe; they are null when no pipe is chosen.
        /// </summary>
        public object GetODm()
        {
            return this.Pipe == null ? (double?)null : this.Pipe.sODm;
        }

        public object GetIDm()
        {
            return this.Pipe == null ? (double?)null : this.Pipe.sIDm;
        }

        /// <summary>
        /// Only the Length attribute is overridden, and only when the section belongs to a rig;
        /// other attributes go to the base implementation.
        /// </summary>
        public override object GetSourceValue(int aIndex, bool aCatchError)
        {
            if (this.Descriptor.Attributes[aIndex].Code.Equals("Length") && this.Rig != null)
            {
                if (this.Pipe == null) return 0.0;
                // Example: a riser with RKB 25 and BOP stack length 10 gets Length 15. Conductor
                // sections with a pipe use the stored value.
                if (this.Rig.IsFirstSectionRiser) return this.Rig.sRKB - this.sBOPStackLength;
            }
            return base.GetSourceValue(aIndex, true);
        }

        public bool IsRiser
        {
            get
            {
                // Without a rig or rig type, the section counts as neither riser nor conductor.
                return this.Rig != null && this.Rig.RigType != null ? this.Rig.RigType.IsFirstSectionRiser : false;
            }
        }
        public bool IsConductor
        {
            get
            {
                return this.Rig != null && this.Rig.RigType != null ? this.Rig.RigType.IsFirstSectionConductor : false;
            }
        }

        /// <summary>
        /// Shows the first-section type's name, falling back to the descriptor name when the chain
        /// is incomplete.
        /// </summary>
        public override string ToString()
        {
            return (this.Rig == null || this.Rig.RigType == null || this.Rig.RigType.RigFirstSectionType == null)
                ? this.Descriptor.Name
                : this.Rig.RigType.RigFirstSectionType.Name;
        }

        public RigFirstSection(DMObjectList aList) : base(aList) { }
    }
}
