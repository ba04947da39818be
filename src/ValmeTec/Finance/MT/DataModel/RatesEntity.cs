/*
 * Rate data shapes nested in RatesEntity: a Lender base with mortgage, home-equity, auto-loan and
 * credit-card subclasses, national average rates, filter definitions, product properties and a
 * Category enum. The classes hold no logic. Filters link to the enum through
 * CategoryFilters.Category, while ProductProperties and NationalAverageRate carry their category
 * as a string.
 */
using System;
using System.Collections.Generic;

namespace ValmeTec.Finance.MT.DataModel
{
    public class RatesEntity
    {
        #region  Model



        #region Lenders


        /// <summary>
        /// Rate is a double, but Amount and subclass fields such as Apr, Fees and Points are
        /// strings, so they reach callers as text and must be parsed before any arithmetic.
        /// </summary>
        public class Lender
        {
            public string InstId { get; set; }
            public string InstName { get; set; }
            public string Insturl { get; set; }
            public string Amount { get; set; }
            public string PhoneUrl { get; set; }
            public double Rate { get; set; }
            public string PhoneNumber { get; set; }

            public string ProductId { get; set; } 
            public string ProductFriendlyName { get; set; }        
        }

        public class MortageLender : Lender
        {
            public string Apr { get; set; }
            public string Fees { get; set; }
            public string Points { get; set; }
        }

        /// <summary>
        /// HomeEquityLender and AutoLoanLender each declare their own Discount; it is not on
        /// Lender, so code holding a plain Lender reference can't read it.
        /// </summary>
        public class HomeEquityLender :  Lender
        { 
            public bool ClosingCost { get; set; }
            public double Discount { get; set; }            
        }

        public class AutoLoanLender  : Lender
        {
            public double Discount { get; set; }           
        }

        /// <summary>
        /// Separate CCRate and IntroRate properties keep purchase and balance-transfer terms apart;
        /// their Min, Max and Duration values are strings.
        /// </summary>
        public class CreditCardLender : Lender
        {
            public string CardName { get; set; }

            public CCRate PurchaseRate { get; set; }
            public CCRate BalanceTransferRate { get; set; }

            public IntroRate PurchaseIntro { get; set; }
            public IntroRate BalanceTransferIntro { get; set; }

            public string AnnualFees { get; set; }
            public string LateFee { get; set; }

            public class CCRate
            {
                public string Min { get; set; }
                public string Max { get; set; }
                public string Type { get; set; }
            }

            public class IntroRate
            {
                public string Min { get; set; }
                public string Max { get; set; }
                public string Duration { get; set; }
            }

        }
        

        #endregion

        #region NationalAverageRates

        public class NationalAverageRate
        {
            public string ProductId { get; set; }
            public string ProductName { get; set; }
            public string Category { get; set; }
            public double Rate { get; set; }
            public double PrevRate { get; set; }
        }
        #endregion

        #region Filtering
        public class FilterAttributes
        {
            public string AttrName { get; set; }
            public string AttrVal { get; set; }
        }

        public class FilterItem
        {
            public string Value { get; set; }
            public string Label { get; set; }            
            /// <summary>
            /// Attributes is an array, unlike the List in CategoryFilters.Values, so its length is
            /// fixed once assigned.
            /// </summary>
            public FilterAttributes[] Attributes { get; set; }
        }

        public class CategoryFilters
        {
            public Category Category { get; set; }
            public string Name { get; set; }
            public string Label { get; set; }
            public List<FilterItem> Values { get; set; }
            public bool MultiSelect { get; set; }
            /// <summary>
            /// Nothing here checks that DefaultValue matches a Value in Values.
            /// </summary>
            public string DefaultValue { get; set; }
        }

        #endregion

        #region Product Properties

        public class ProductProperties
        {
            public string ProductId { get; set; }
            public string Category { get; set; }
            public string FriendlyName { get; set; }
            /// <summary>
            /// RateType is a plain int; no enum or range for it is defined here.
            /// </summary>
            public int RateType { get; set; }
        }

        #endregion

        #endregion


        #region CategoryTypes
        /// <summary>
        /// Members take the implicit values 0 to 4 in declared order, so an unset Category property
        /// defaults to HomeEquity, and reordering the members changes any stored numeric values.
        /// </summary>
        public enum Category
        {
            HomeEquity,
            Mortgage,
            Auto,
            Deposit,
            CreditCard
        }

        #endregion
    }
}
