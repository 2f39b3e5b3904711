/*
 * Runs the MS.Automation selector engine's Find on a fixed tree of FakeElement nodes and compares
 * the AutomationIds it returns, in order. The cases cover id, class and tag steps, CSS attribute
 * operators, descendant and child steps, comma unions, and a syntax error on an unreadable
 * selector.
 */
using FlaUI.Core.AutomationElements;
using FlaUI.Core.AutomationElements.Infrastructure;
using FlaUI.Core.Definitions;
using System;
using System.Linq;
using Xunit;

namespace SdKp.Tests
{
    /// <summary>
    /// The selector engine of MS.Automation on a tree of stand-in elements. UIAutomation itself makes
    /// a UIA3Automation when its type loads, which needs COM, so the engine is called as its Find does.
    /// </summary>
    public class SelectorTests
    {
        /// <summary>
        /// The window holds pane com_gfmc, which has Edit name and group grp with Edit tax, and
        /// pane com_gfsbh, which has Button ok; space-separated class names act as class lists.
        /// </summary>
        private static readonly FakeElement root = new FakeElement(ControlType.Window, "root", "TCustomBaseForm", "开具增值税专用发票",
            new FakeElement(ControlType.Pane, "com_gfmc", "TfrmFpkj_main TPanel", "pane1",
                new FakeElement(ControlType.Edit, "name", "TEdit", "购方名称"),
                new FakeElement(ControlType.Pane, "grp", "TGroupBox", "group",
                    new FakeElement(ControlType.Edit, "tax", "TEdit TextBox", "tax-no"))),
            new FakeElement(ControlType.Pane, "com_gfsbh", "Other", "pane2",
                new FakeElement(ControlType.Button, "ok", "TButton", "OK")));

        /// <summary>
        /// Find searches below root, not root itself, so [Name] matches 6 of the 7 nodes.
        /// </summary>
        private static string[] Ids(string selector) => root.Element.Find(selector).Select(x => x.AutomationId).ToArray();

        [Fact]
        public void IdClassAndTagSelectAcrossTheWholeTree()
        {
            Assert.Equal(new[] { "tax" }, Ids("#tax"));
            Assert.Equal(new[] { "tax" }, Ids(".TextBox"));
            Assert.Equal(new[] { "com_gfmc" }, Ids(".TPanel"));
            // Results come in tree order: name before tax.
            Assert.Equal(new[] { "name", "tax" }, Ids("Edit"));
            Assert.Equal(new[] { "ok" }, Ids("Button#ok.TButton"));
            // Every part of a compound step must match, so a Button with class TEdit finds
            // nothing.
            Assert.Empty(Ids("Button.TEdit"));
        }

        [Fact]
        public void AttributeOperatorsMatchAsInCss()
        {
            Assert.Equal(new[] { "ok" }, Ids("[Name=\"OK\"]"));
            Assert.Equal(new[] { "com_gfmc", "com_gfsbh" }, Ids("Pane[AutomationId^='com_gf']"));
            Assert.Equal(new[] { "com_gfmc" }, Ids("[ClassName^=TfrmFpkj_]"));
            Assert.Equal(new[] { "tax" }, Ids("[Name$='-no']"));
            Assert.Equal(new[] { "name" }, Ids("[Name*='名称']"));
            Assert.Equal(new[] { "tax" }, Ids("[ClassName~='TextBox']"));
            Assert.Equal(new[] { "tax" }, Ids("[Name|='tax']"));
            Assert.Equal(new[] { "com_gfmc", "grp", "com_gfsbh" }, Ids("Pane[Name!='x']"));
            Assert.Equal(6, Ids("[Name]").Length);
            // An empty prefix matches no element, as in CSS.
            Assert.Empty(Ids("[Name^='']"));
        }

        [Fact]
        public void DescendantChildAndUnionSteps()
        {
            Assert.Equal(new[] { "name", "tax" }, Ids("Pane[AutomationId^='com_gf'] Edit"));
            // A child step leaves out tax, which sits one level deeper inside grp.
            Assert.Equal(new[] { "name" }, Ids("Pane[AutomationId^='com_gf'] > Edit"));
            Assert.Equal(new[] { "tax" }, Ids("Pane[ClassName^='TfrmFpkj_'] Pane.TGroupBox Edit"));
            // A step that finds nothing ends the search; the next step does not start from the top.
            Assert.Empty(Ids("#nothing Pane Edit"));
            // A union keeps the order of its parts and drops repeats: Edit adds only name, since
            // tax is already listed.
            Assert.Equal(new[] { "tax", "ok", "name" }, Ids("#tax, #ok , Edit"));
        }

        [Fact]
        public void UnreadableSelectorIsASyntaxError()
        {
            // The bracket is never closed, so parsing fails with a NotSupportedException.
            var error = Assert.Throws<NotSupportedException>(() => Ids("Edit ["));
            Assert.Contains("选择器语法错误", error.Message);
        }
    }
}
