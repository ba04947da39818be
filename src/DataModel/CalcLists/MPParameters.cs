/*
 * Builds the list of rheology parameters for a MudProperties owner. Each InternalCalculate run
 * creates PV, YP and LSYP entries from the owner's MudRheology. When the owner names a model, it
 * asks the hydraulic calculator for that model's factors. It then adds n and k, ta0, or all three,
 * depending on which factor interfaces the result implements.
 */
using Kernel.Data;
using CalcLibrary.Hydraulic;
using Kernel.Description;
using Domain = Kernel.Data.Domain;

namespace DataModel.CalcLists
{
    [Kernel.RealisationOf( "MP_Parameters" )]
    public class MPParameters : DMCalcObjectList
    {
        public MPParameters( DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor ) : base (aDatamanger, aOwner, aDescriptor)
        {
        }

        string model = string.Empty;

        protected override bool Recalculate()
        {
            return true;
        }

        protected override void InternalCalculate()
        {
            //Inicializacao
            RhParameter rp = this.New() as RhParameter;

            //PV.
            rp.Name = DMConstants.param_PV;
            rp.Domain = DataManager.Domains.GetObject(20000L) as Domain;
            rp.sRHValue = Owner.MudRheology.GetDouble(DMConstants.attMP_PV, true);

            //YP.
            rp = this.New() as RhParameter;
            rp.Name = DMConstants.param_YP;
            rp.Domain = DataManager.Domains.GetObject(19000L) as Domain;
            rp.sRHValue = Owner.MudRheology.GetDouble(DMConstants.attMP_YP, true);

            //LSYP.
            rp = this.New() as RhParameter;
            rp.Name = DMConstants.param_LSYP;
            rp.Domain = DataManager.Domains.GetObject(19000L) as Domain;
            rp.sRHValue = Owner.MudRheology.GetDouble(DMConstants.attMP_LSYP, true);

            // An empty model ends the list after the three base entries, and no calculator method
            // is fetched.
            if ( Owner.Model == string.Empty )
                return;

            // GetRHFactors returns an untyped object; the type tests below choose the extra
            // entries, and both blocks run when the object implements both interfaces.
            CustomMethod cm = CalcLibrary.Hydraulic.Calculator.GetMethod(Owner.Model);
            object o = cm.GetRHFactors(Owner.MudRheology );

            //n.
            if ( o is INKFactors )
            {
                rp = this.New() as RhParameter;
                rp.Name = "n";
                rp.Domain = DataManager.Domains.GetObject( 50000L) as Domain;
                rp.sRHValue = ( o as INKFactors ).n;

                //k
                rp = this.New() as RhParameter;
                rp.Name = "k";
                rp.Domain = DataManager.Domains.GetObject( 49000L) as Domain;
                rp.sRHValue = ( o as INKFactors ).k;
            }

            if ( o is INKt0Factors )
            {
                //ta0
                rp = this.New() as RhParameter;
                rp.Name = "ta0";
                rp.Domain = DataManager.Domains.GetObject( 19000L) as Domain;
                rp.sRHValue = ( o as INKt0Factors ).t0;
            }
        }

        /// <summary>
        /// Typed view of the base Owner, null when the owner is not MudProperties;
        /// InternalCalculate needs a MudProperties owner with a rheology child.
        /// </summary>
        public new MudProperties Owner
        {
            get
            {
                return base.Owner as MudProperties;
            }
        }
    }
}
