/*
 * Adds business-rule checking and descriptor lookups to DMObject. Each check asks a rule's
 * realisation to Check it against this object, or against the DMLink for a relationship. When a
 * rule fails, the text comes from the same realisation's GetMessage. Whole-object, relationship
 * and attribute checks walk the rules in the order their descriptor holds them and stop at the
 * first failure, while the single-rule forms look one rule up by its code. Callers choose how a
 * failure is reported: throw ObjectValueCustomException, return false, or get the message back.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    public class DMObjectEx : DMObject
    {
        /// <summary>
        /// Looks the relationship up by code through Descriptor.GetRS and returns only its display
        /// name.
        /// </summary>
        public string RSName(string code)
        {
            return Descriptor.GetRS(code).Name;
        }

        public string AttributeName(string code)
        {
            return Descriptor.Attributes[code].Name;
        }

        public Attribute Attribute(string code)
        {
            return Descriptor.Attributes[code];
        }

        #region RelationShip and Attribute business rules extention

        /// <summary>
        /// Runs every rule attached to the object's own descriptor. The first failing rule throws,
        /// carrying its message and an empty code, so later rules are not evaluated. The method
        /// returns normally only when all rules pass, including when none are attached.
        /// </summary>
        public void CheckBusinesRulles()
        {
            foreach (AttachedBusinessRule cAbr in Descriptor.AttachedBusinessRules)
            {
                if (!cAbr.BusinessRule.GetRealisation().Check(
                    cAbr.BusinessRule, this))
                    throw new ObjectValueCustomException(
                        this, string.Empty,
                        cAbr.BusinessRule.GetRealisation().GetMessage(
                            cAbr.BusinessRule,
                            this));
            }
        }

        /// <summary>
        /// Checks only the object-level rule registered under aCode and throws in the same way as
        /// CheckBusinesRulles when it fails.
        /// </summary>
        public void CheckBusinesRulle(string aCode)
        {
            AttachedBusinessRule aBr = Descriptor.AttachedBusinessRules[aCode];
            if (!aBr.BusinessRule.GetRealisation().Check(
                aBr.BusinessRule, this))
                throw new ObjectValueCustomException(
                    this, string.Empty, 
                    aBr.BusinessRule.GetRealisation().GetMessage(
                        aBr.BusinessRule, this));
        }

        /// <summary>
        /// Rules attached to a relationship are checked against the object's link for that
        /// relationship, not against the object itself, and a thrown exception names link.Owner and
        /// the relationship code. True also means the relationship has no rules.
        /// </summary>
        public bool CheckRSBusinesRulles(string rsName, bool raiseException)
        {
            RelationShip rs = Descriptor.GetRS(rsName);
            DMLink link = GetLink(rs);
            foreach (AttachedBusinessRule cAbr in rs.AttachedBusinessRules)
            {
                if (!cAbr.BusinessRule.GetRealisation().Check(cAbr.BusinessRule, link))
                {
                    if (raiseException)
                        throw new ObjectValueCustomException(
                            link.Owner, rsName,
                            cAbr.BusinessRule.GetRealisation().GetMessage(cAbr.BusinessRule, link));
                    else
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the message of the first failing attribute rule, or an empty string when all
        /// pass, so a caller can test the result for emptiness instead of catching.
        /// </summary>
        public string GetMsgCheckAttributeBusinesRulles(string attrName)
        {
            Attribute attr = Descriptor.Attributes[attrName];

            foreach (AttachedBusinessRule cAbr in attr.AttachedBusinessRules)
            {
                if (!cAbr.BusinessRule.GetRealisation().Check(cAbr.BusinessRule, this))
                {
                    return
                        cAbr.BusinessRule.GetRealisation().GetMessage(cAbr.BusinessRule, this);
                }
            }
            return
                string.Empty;
        }

        /// <summary>
        /// With raiseException the exception carries attr.Code, which ties it to the attribute;
        /// otherwise the first failure returns false.
        /// </summary>
        public bool CheckAttributeBusinesRulles(string attrName, bool raiseException)
        {
            Attribute attr = Descriptor.Attributes[attrName];

            foreach (AttachedBusinessRule cAbr in attr.AttachedBusinessRules)
            {
                if (!cAbr.BusinessRule.GetRealisation().Check(cAbr.BusinessRule, this))
                {
                    if (raiseException)
                    {
                        throw new ObjectValueCustomException(
                            this, attr.Code, 
                            cAbr.BusinessRule.GetRealisation().GetMessage(cAbr.BusinessRule, this));
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// msgException is written only on failure; on success it keeps whatever value the caller
        /// passed in.
        /// </summary>
        public bool CheckAttributeBusinesRulles(string attrName, ref string msgException)
        {
            Attribute attr = Descriptor.Attributes[attrName];

            foreach (AttachedBusinessRule cAbr in attr.AttachedBusinessRules)
            {
                if (!cAbr.BusinessRule.GetRealisation().Check(cAbr.BusinessRule, this))
                {
                    msgException = cAbr.BusinessRule.GetRealisation().GetMessage(cAbr.BusinessRule, this);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same as CheckRSBusinesRulles, but limited to the single rule brCode on that
        /// relationship.
        /// </summary>
        public bool CheckRSBusinesRulle(string rsName, string brCode, bool raiseException)
        {
            RelationShip rs = Descriptor.GetRS(rsName);
            DMLink link = GetLink(rs);
            AttachedBusinessRule cAbr = rs.AttachedBusinessRules[brCode];

            if (!cAbr.BusinessRule.GetRealisation().Check(cAbr.BusinessRule, link))
            {
                if (raiseException)
                    throw new ObjectValueCustomException(
                       link.Owner, rsName,
                       cAbr.BusinessRule.GetRealisation().GetMessage(cAbr.BusinessRule, link));
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the plural attribute check, a thrown exception here passes an empty string as the
        /// code instead of the attribute code.
        /// </summary>
        public bool CheckAttributeBusinesRulle(string aCode, string brCode, bool raiseException)
        {
            AttachedBusinessRule cAbr = Descriptor.Attributes[aCode].AttachedBusinessRules[brCode];

            if (!cAbr.BusinessRule.GetRealisation().Check(cAbr.BusinessRule, this))
            {
                if (raiseException)
                    throw new ObjectValueCustomException(
                        this, string.Empty, 
                        cAbr.BusinessRule.GetRealisation().GetMessage(cAbr.BusinessRule, this));
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the rule's message without running Check, so it yields text even when the rule
        /// currently holds.
        /// </summary>
        public string AttributeBusinesRulleMessage(string aCode, string brCode)
        {
            AttachedBusinessRule cAbr = Descriptor.Attributes[aCode].AttachedBusinessRules[brCode];
            return cAbr.BusinessRule.GetRealisation().GetMessage(cAbr.BusinessRule, this);
        }
        #endregion


        public DMObjectEx(DMObjectList aList)
            : base(aList)
        { }
    }
}
