/*
 * Holds a named currency with an abbreviation, and static helpers that find which currency applies
 * to any data object. The helpers walk up the owner chain to the nearest ICurrencySource. They
 * then build captions and unit abbreviations for cost-type attribute domains from that currency's
 * abbreviation.
 */
using System;
using Kernel;
using Kernel.Data;
namespace DataModel
{
	[RealisationOf("Currency")]
	public class Currency : DMObject
	{
		#region Attributes
		public string Name
		{
			get { return GetAsString("Name"); }
			set { SetValue("Name", value); }
		}
		public string Abbreviation
		{
			get { return GetAsString("Abbreviation"); }
			set { SetValue("Abbreviation", value); }
		}
		#endregion

		#region Constructors
		public Currency(DMObjectList aList)
			: base(aList)
		{
		}
		#endregion
		public static DMObjectList Objects(DataManager dm)
		{
			return dm.GetObjects("DM_Currencies");
		}
        /// <summary>
        /// if Object or its related objects has ICurrencySource, return it
        /// else return null
        /// </summary>
		public static Currency GetRelatedCurrency(DMObject aObject)
		{
            // The walk starts at the object itself, so the nearest source wins. A null object, or
            // a chain with no ICurrencySource, returns null, and a source may also return a null
            // currency.
            for (DMObject o = aObject; o != null; o = o.Owner)
            {
                if (o is ICurrencySource)
                {
                    return (o as ICurrencySource).Currency;
                }
            }
            return null;
		}
		public static string GetRelatedCurrencyAbr(DMObject aObject)
		{
			Currency result = GetRelatedCurrency(aObject);
			// When no currency is found, the text "???" stands in for the abbreviation in
			// captions.
			if (result == null)
				return "???";
			return result.Abbreviation;
		}
		public static string GetCaption(DMObject aObject, Kernel.Description.Attribute aAttribute)
		{
            return GetCaption(aObject, aAttribute.Domain.ID, aAttribute.Name);
		}
		public static string GetCaption(DMObject aObject, long aDomain, string aCaption)
		{
			// Cost attributes become "Caption (ABR)". For cost per depth or per volume, every "1"
			// in the DataManager's unit abbreviation is replaced with the currency abbreviation: a
			// unit "1/m" with currency "EUR" gives "Caption (EUR/m)". Any other domain returns the
			// caption unchanged.
			if (aDomain == DMConstants.domain_Cost)
			{
				return string.Format("{0} ({1})", aCaption, Currency.GetRelatedCurrencyAbr(aObject));
			}
			else if (aDomain == DMConstants.domain_CostPerDepth || aDomain == DMConstants.domain_CostPerVolume)
			{
				string mua = aObject.DataManager.GetMUAbreviation(aDomain);
				mua = mua.Replace("1", Currency.GetRelatedCurrencyAbr(aObject));
				return string.Format("{0} ({1})", aCaption, mua);
			}
			return aCaption;
		}
        /// <summary>
        /// Uses the same domain cases as GetCaption, but returns only the abbreviation part.
        /// Domains other than cost return an empty string.
        /// </summary>
        public static string GetRelatedCurrencyAbr(DMObject aObject, long aDomain)
        {
			if (aDomain == DMConstants.domain_Cost)
			{
				return Currency.GetRelatedCurrencyAbr(aObject);
			}
			if (aDomain == DMConstants.domain_CostPerDepth || aDomain == DMConstants.domain_CostPerVolume)
			{
				string mua = aObject.DataManager.GetMUAbreviation(aDomain);
                return mua.Replace("1", Currency.GetRelatedCurrencyAbr(aObject));
			}
            return string.Empty;
        }
	}
}
