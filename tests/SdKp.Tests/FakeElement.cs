/*
 * Builds an in-memory tree of FlaUI automation elements so that code which reads element
 * properties and searches a tree can run in tests without a desktop. Each FakeElement is made from
 * children that already exist and wraps itself once in an AutomationElement. It answers a property
 * read by comparing the requested id with the ids of the UIA3 property library held by one shared
 * FakeAutomation. FindAll returns the stored wrappers of the direct children or of all descendants
 * and never looks at the condition, so any filtering is left to the caller. Every other member of
 * both classes throws NotSupportedException, so any use beyond these reads and searches ends the
 * test with that exception.
 */
using FlaUI.Core;
using FlaUI.Core.AutomationElements;
using FlaUI.Core.Conditions;
using FlaUI.Core.Definitions;
using FlaUI.Core.EventHandlers;
using FlaUI.Core.Identifiers;
using FlaUI.UIA3;
using FlaUI.UIA3.Converters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SdKp.Tests
{
    /// <summary>
    /// A tree of elements for the selector engine, read through UIA3PropertyLibrary's property ids
    /// with no COM: only the properties and searches the engine uses answer.
    /// </summary>
    public class FakeElement : FrameworkAutomationElementBase
    {
        /// <summary>
        /// A single FakeAutomation serves every element. It is passed to the base constructor, and
        /// property ids are read from its library at each call, so all elements compare requested
        /// ids against the same UIA3 id set.
        /// </summary>
        private static readonly FakeAutomation automation = new FakeAutomation();
        /// <summary>
        /// Filled once in the constructor and never changed afterwards. Elements keep no link to a
        /// parent, so the tree can only be walked downward from the element a search starts at.
        /// </summary>
        private readonly List<FakeElement> children = new List<FakeElement>();
        /// <summary>
        /// These are the values returned for AutomationId, ClassName and Name. The constructor's
        /// defaults make each one the empty string rather than null when it is not given.
        /// </summary>
        private readonly string id, className, name;
        private readonly ControlType type;

        /// <summary>
        /// Children must be built before their parent, so a tree is written inside out. For
        /// example, new FakeElement(ControlType.Window, "main", "", "", new
        /// FakeElement(ControlType.Button, "ok")) gives a window with one button child. The params
        /// array accepts any number of children, including none, which makes a leaf.
        /// </summary>
        public FakeElement(ControlType type, string id = "", string className = "", string name = "", params FakeElement[] children) : base(automation)
        {
            this.type = type; this.id = id; this.className = className; this.name = name;
            this.children.AddRange(children);
            // Created last, once per element. FindAll hands back this same wrapper, so repeated
            // searches return identical AutomationElement objects for a given fake.
            Element = new AutomationElement(this);
        }

        public AutomationElement Element { get; }

        /// <summary>
        /// Lists descendants depth first in pre-order: each child comes before its own descendants,
        /// and those come before the next sibling. For A with children B (which has child D) and C,
        /// this yields B, D, C. The sequence is rebuilt lazily on every read and never includes the
        /// element itself.
        /// </summary>
        private IEnumerable<FakeElement> Descendants => children.SelectMany(x => new[] { x }.Concat(x.Descendants));

        /// <summary>
        /// Only the integer id decides the answer. The cached and useDefaultIfNotSupported flags
        /// are ignored, so cached and current reads return the same value.
        /// </summary>
        protected override object InternalGetPropertyValue(int propertyId, bool cached, bool useDefaultIfNotSupported)
        {
            var ids = automation.PropertyLibrary.Element;
            if (propertyId == ids.AutomationId.Id) return id;
            if (propertyId == ids.ClassName.Id) return className;
            if (propertyId == ids.Name.Id) return name;
            // The ControlType is returned in its native numeric form, which the UIA3 library's
            // ControlType property id converts back into the enum when the value is read.
            if (propertyId == ids.ControlType.Id) return ControlTypeConverter.ToControlTypeNative(type);
            // The runtime id is a one-number array taken from GetHashCode, so two fakes have
            // different runtime ids exactly when their hash codes differ.
            if (propertyId == ids.RuntimeId.Id) return new[] { GetHashCode() };
            // Any other property, such as IsEnabled or BoundingRectangle, throws instead of
            // returning the automation's NotSupportedValue, so an unexpected read fails the test
            // at once.
            throw new NotSupportedException();
        }

        /// <summary>
        /// The condition is never examined. TreeScope.Children yields the direct children, and
        /// every other scope, including Subtree and Element, yields all descendants in the order
        /// Descendants gives. A leaf returns an empty array.
        /// </summary>
        public override AutomationElement[] FindAll(TreeScope treeScope, ConditionBase condition)
        {
            return (treeScope == TreeScope.Children ? children : Descendants).Select(x => x.Element).ToArray();
        }

        /// <summary>
        /// From here to the end of the class, every override throws NotSupportedException. This
        /// covers focus, the other search forms (FindFirst, FindAt and the WithOptions variants),
        /// clickable points, event registration, caching and metadata.
        /// </summary>
        public override void SetFocus() => throw new NotSupportedException();
        protected override object InternalGetPattern(int patternId, bool cached) => throw new NotSupportedException();
        public override AutomationElement FindFirst(TreeScope treeScope, ConditionBase condition) => throw new NotSupportedException();
        public override AutomationElement[] FindAllWithOptions(TreeScope treeScope, ConditionBase condition, TreeTraversalOptions traversalOptions, AutomationElement root) => throw new NotSupportedException();
        public override AutomationElement FindFirstWithOptions(TreeScope treeScope, ConditionBase condition, TreeTraversalOptions traversalOptions, AutomationElement root) => throw new NotSupportedException();
        public override AutomationElement FindAt(TreeScope treeScope, int index, ConditionBase condition) => throw new NotSupportedException();
        public override bool TryGetClickablePoint(out System.Drawing.Point point) => throw new NotSupportedException();
        public override ActiveTextPositionChangedEventHandlerBase RegisterActiveTextPositionChangedEvent(TreeScope treeScope, System.Action<AutomationElement, ITextRange> action) => throw new NotSupportedException();
        public override AutomationEventHandlerBase RegisterAutomationEvent(EventId @event, TreeScope treeScope, System.Action<AutomationElement, EventId> action) => throw new NotSupportedException();
        public override PropertyChangedEventHandlerBase RegisterPropertyChangedEvent(TreeScope treeScope, System.Action<AutomationElement, PropertyId, object> action, PropertyId[] properties) => throw new NotSupportedException();
        public override StructureChangedEventHandlerBase RegisterStructureChangedEvent(TreeScope treeScope, System.Action<AutomationElement, StructureChangeType, int[]> action) => throw new NotSupportedException();
        public override NotificationEventHandlerBase RegisterNotificationEvent(TreeScope treeScope, System.Action<AutomationElement, NotificationKind, NotificationProcessing, string, string> action) => throw new NotSupportedException();
        public override TextEditTextChangedEventHandlerBase RegisterTextEditTextChangedEventHandler(TreeScope treeScope, TextEditChangeType textEditChangeType, System.Action<AutomationElement, TextEditChangeType, string[]> action) => throw new NotSupportedException();
        public override void UnregisterActiveTextPositionChangedEventHandler(ActiveTextPositionChangedEventHandlerBase eventHandler) => throw new NotSupportedException();
        public override void UnregisterAutomationEventHandler(AutomationEventHandlerBase eventHandler) => throw new NotSupportedException();
        public override void UnregisterPropertyChangedEventHandler(PropertyChangedEventHandlerBase eventHandler) => throw new NotSupportedException();
        public override void UnregisterStructureChangedEventHandler(StructureChangedEventHandlerBase eventHandler) => throw new NotSupportedException();
        public override void UnregisterNotificationEventHandler(NotificationEventHandlerBase eventHandler) => throw new NotSupportedException();
        public override void UnregisterTextEditTextChangedEventHandler(TextEditTextChangedEventHandlerBase eventHandler) => throw new NotSupportedException();
        public override PatternId[] GetSupportedPatterns() => throw new NotSupportedException();
        public override PropertyId[] GetSupportedProperties() => throw new NotSupportedException();
        public override AutomationElement GetUpdatedCache() => throw new NotSupportedException();
        public override AutomationElement[] GetCachedChildren() => throw new NotSupportedException();
        public override AutomationElement GetCachedParent() => throw new NotSupportedException();
        public override object GetCurrentMetadataValue(PropertyId targetId, int metadataId) => throw new NotSupportedException();
        /// <summary>
        /// Patterns are reached through these Initialize methods and through InternalGetPattern, so
        /// asking a fake for any pattern, such as Invoke or Value, also throws
        /// NotSupportedException.
        /// </summary>
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IAnnotationPattern> InitializeAnnotationPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IDockPattern> InitializeDockPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IDragPattern> InitializeDragPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IDropTargetPattern> InitializeDropTargetPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IExpandCollapsePattern> InitializeExpandCollapsePattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IGridItemPattern> InitializeGridItemPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IGridPattern> InitializeGridPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IInvokePattern> InitializeInvokePattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IItemContainerPattern> InitializeItemContainerPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ILegacyIAccessiblePattern> InitializeLegacyIAccessiblePattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IMultipleViewPattern> InitializeMultipleViewPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IObjectModelPattern> InitializeObjectModelPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IRangeValuePattern> InitializeRangeValuePattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IScrollItemPattern> InitializeScrollItemPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IScrollPattern> InitializeScrollPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ISelectionItemPattern> InitializeSelectionItemPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ISelection2Pattern> InitializeSelection2Pattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ISelectionPattern> InitializeSelectionPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ISpreadsheetItemPattern> InitializeSpreadsheetItemPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ISpreadsheetPattern> InitializeSpreadsheetPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IStylesPattern> InitializeStylesPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ISynchronizedInputPattern> InitializeSynchronizedInputPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ITableItemPattern> InitializeTableItemPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ITablePattern> InitializeTablePattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ITextChildPattern> InitializeTextChildPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ITextEditPattern> InitializeTextEditPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IText2Pattern> InitializeText2Pattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ITextPattern> InitializeTextPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ITogglePattern> InitializeTogglePattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ITransform2Pattern> InitializeTransform2Pattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.ITransformPattern> InitializeTransformPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IValuePattern> InitializeValuePattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IVirtualizedItemPattern> InitializeVirtualizedItemPattern() => throw new NotSupportedException();
        protected override FlaUI.Core.IAutomationPattern<FlaUI.Core.Patterns.IWindowPattern> InitializeWindowPattern() => throw new NotSupportedException();
    }

    /// <summary>
    /// Supplies the UIA3 property, event, pattern and text-attribute libraries so that ids and
    /// converters match UIA3. It offers no real automation behind them: desktop, handle, point,
    /// focus and event calls all throw.
    /// </summary>
    public class FakeAutomation : AutomationBase
    {
        public FakeAutomation() : base(new UIA3PropertyLibrary(), new UIA3EventLibrary(), new UIA3PatternLibrary(), new UIA3TextAttributeLibrary())
        {
        }

        /// <summary>
        /// Two wrappers count as equal only when they wrap the same fake object; separate fakes
        /// with identical properties stay unequal. Passing a null element throws
        /// NullReferenceException on the property read.
        /// </summary>
        public override bool Compare(AutomationElement element1, AutomationElement element2) => ReferenceEquals(element1.FrameworkAutomationElement, element2.FrameworkAutomationElement);

        /// <summary>
        /// No tree walker is offered, so any parent or sibling navigation that needs one throws.
        /// </summary>
        public override ITreeWalkerFactory TreeWalkerFactory { get => throw new NotSupportedException(); }
        /// <summary>
        /// Reported as UIA3 so that it agrees with the libraries passed to the base constructor.
        /// </summary>
        public override AutomationType AutomationType => AutomationType.UIA3;
        /// <summary>
        /// A fresh object that equals nothing else by reference. InternalGetPropertyValue never
        /// returns it, because unsupported properties throw instead.
        /// </summary>
        public override object NotSupportedValue { get; } = new object();
        public override object MixedAttributeValue { get => throw new NotSupportedException(); }
        public override TimeSpan TransactionTimeout { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override TimeSpan ConnectionTimeout { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override ConnectionRecoveryBehaviorOptions ConnectionRecoveryBehavior { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override CoalesceEventsOptions CoalesceEvents { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override AutomationElement GetDesktop() => throw new NotSupportedException();
        public override AutomationElement FromPoint(System.Drawing.Point point) => throw new NotSupportedException();
        public override AutomationElement FromHandle(global::System.IntPtr hwnd) => throw new NotSupportedException();
        public override AutomationElement FocusedElement() => throw new NotSupportedException();
        public override FocusChangedEventHandlerBase RegisterFocusChangedEvent(System.Action<AutomationElement> action) => throw new NotSupportedException();
        public override void UnregisterFocusChangedEvent(FocusChangedEventHandlerBase eventHandler) => throw new NotSupportedException();
        public override void UnregisterAllEvents() => throw new NotSupportedException();
    }
}
