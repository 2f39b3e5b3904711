/*
 * Adds a Find extension to AutomationElement that passes the selector string to
 * ExpressionManager.FindBySelector and returns its list of matches unchanged.
 */
using FlaUI.Core;
using FlaUI.Core.AutomationElements.Infrastructure;
using System.Collections.Generic;
namespace FlaUI.Core.AutomationElements.Infrastructure
{
    public static class AutomationElementExtensions
    {
        public static List<AutomationElement> Find(this AutomationElement element, string selector)
        {
            return MS.Automation.ExpressionManager.FindBySelector(element, selector);
        }


    }
}
