/*
 * Stores lengths and inside diameters for stand pipe, hose, swivel and kelly. Each is a typed
 * double property over a named attribute, read and written with the second flag set to true.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
	[RealisationOf("RSE")]
	public class RSE : DMObject
	{
		public RSE(DMObjectList aList):base(aList )
		{
		}

		/// <summary>
		/// Each getter takes .Value of a nullable result, so reading an attribute that has no value
		/// throws InvalidOperationException instead of returning a default.
		/// </summary>
		public double sStandPipeLength 
		{
			get
			{
				return this.GetDouble("StandPipeLength",true ).Value;
			}
			set
			{
				this.SetValue("StandPipeLength",value,true );
			}
		}

		public double sStandPipeID
		{
			get
			{
				return this.GetDouble("StandPipeID",true).Value;
			}
			set
			{
				this.SetValue("StandPipeID",value,true );
			}
		}

		public double sHoseLength 
		{
			get
			{
				return this.GetDouble("HoseLength",true ).Value;
			}
			set
			{
				this.SetValue("HoseLength",value,true );
			}
		}
	
		public double sHoseID 
		{
			get
			{
				return this.GetDouble("HoseID",true ).Value;
			}
			set
			{
				this.SetValue("HoseID",value,true );
			}
		}

		public double sSwivelLength 
		{
			get
			{
				return this.GetDouble("SwivelLength",true ).Value;
			}
			set
			{
				this.SetValue("SwivelLength",value,true );
			}
		}
			
		public double sSwivelID 
		{
			get
			{
				return this.GetDouble("SwivelID",true ).Value;
			}
			set
			{
				this.SetValue("SwivelID",value,true );
			}
		}
	
		public double sKellyLength 
		{
			get
			{
				return this.GetDouble("KellyLength",true ).Value;
			}
			set
			{
				this.SetValue("KellyLength",value,true );
			}
		}
		
		public double sKellyID 
		{
			get
			{
				return this.GetDouble("KellyID",true ).Value;
			}
			set
			{
				this.SetValue("KellyID",value,true );
			}
		}

	
	}
}
