/*
 * Wraps a list of UI Automation elements. Searches and filters run over each element and return a
 * new wrapper, while list-style members such as Remove, Sort and Clear change this wrapper in
 * place. A wrapper can start from one element, from an existing sequence, or from the top-level
 * windows of every process with a given name. Those windows are found through EnumWindows and a
 * lookup of each window's owning process id. All instances share one static UIA3Automation, which
 * also supplies the desktop root.
 */
using FlaUI.Core;
using FlaUI.Core.AutomationElements;
using FlaUI.Core.AutomationElements.Infrastructure;
using FlaUI.Core.Conditions;
using FlaUI.Core.Definitions;
using FlaUI.UIA3;
using MS.Automation.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace MS.Automation
{
    public class UIAutomation : IEnumerable<AutomationElement>, IDisposable
    {
        /// <summary>
        /// Shared by every instance; Dispose below does not dispose it.
        /// </summary>
        private static UIA3Automation UIA3Automation = new UIA3Automation();

        private List<AutomationElement> _ElementExs = default;

        /// <summary>
        /// Creates the list on first use, so the single-element and process-name constructors can
        /// add to it without setting it up first.
        /// </summary>
        private List<AutomationElement> ElementExs
        {
            get
            {
                if (_ElementExs == null)
                {
                    _ElementExs = new List<AutomationElement>();
                }
                return _ElementExs;
            }
        }

        public int Count => ElementExs.Count;

        /// <summary>
        /// Asks the shared automation for the desktop element again on every read.
        /// </summary>
        public static AutomationElement RootElement => UIA3Automation.GetDesktop();

        /// <summary>
        /// Each read builds a fresh one-element wrapper around the desktop.
        /// </summary>
        public static UIAutomation RootAutomation => new UIAutomation(RootElement);

        public UIAutomation(AutomationElement element)
        {
            ElementExs.Add(element);
        }

        public UIAutomation(IEnumerable<AutomationElement> elements)
        {
            _ElementExs = new List<AutomationElement>(elements);
        }

        public UIAutomation(string processName)
        {
            // Captured by the callback and overwritten for every window, so it only ever holds the
            // owner of the window being checked.
            var lpdwProcessId = 0;
            AutomationElement element = default;
            // With no running process of that name the array is empty, and the wrapper ends up
            // empty.
            var processes = Process.GetProcessesByName(processName);
            User32.EnumWindows((hWnd, lParam) =>
            {
                User32.GetWindowThreadProcessId(hWnd, ref lpdwProcessId);
                foreach (var process in processes)
                {
                    if (process.Id == lpdwProcessId)
                    {
                        element = UIA3Automation.FromHandle(hWnd);
                        if (element != null)
                        {
                            ElementExs.Add(element);
                        }
                    }
                }
                // Returning true keeps enumeration going, so every top-level window of each
                // matching process is collected, in the order EnumWindows reports them.
                return true;
            }, 0);
        }

        /// <summary>
        /// Keeps windows whose Name equals title exactly, using ordinal, case-sensitive string
        /// comparison.
        /// </summary>
        public UIAutomation(string processName, string title) : this(processName, x => x.Name == title)
        {

        }

        public UIAutomation(string processName, Predicate<AutomationElement> match) : this(processName)
        {
            // Runs after the base constructor has gathered all the windows, then swaps in the list
            // from the new wrapper that Filter returns.
            _ElementExs = Filter(match).ElementExs;
        }

        public AutomationElement First => At(0);

        public AutomationElement Last => At(-1);

        /// <summary>
        /// Negative indexes count from the end. With three elements, At(-1) maps to 2, while At(-4)
        /// maps to -1, which fails the range check and yields null instead of throwing. First and
        /// Last are null on an empty wrapper.
        /// </summary>
        public AutomationElement At(int i)
        {
            i = i < 0 ? ElementExs.Count + i : i;
            if (-1 < i && i < ElementExs.Count)
            {
                return ElementExs[i];
            }
            return default;
        }

        /// <summary>
        /// Returns a new wrapper, and this one is left unchanged. A predicate that throws counts as
        /// no match, here and in the constructor that filters through it.
        /// </summary>
        public UIAutomation Filter(Predicate<AutomationElement> match)
        {
            return new UIAutomation(ElementExs.FindAll(x => { try { return match(x); } catch { return false; } }));
        }

        public UIAutomation Find(string selector)
        {
            var elements = new List<AutomationElement>();
            // Results are appended element by element in list order; when one element lies under
            // another, the same match can appear twice.
            ElementExs.ForEach(x => { elements.AddRange(x.Find(selector)); });
            return new UIAutomation(elements);
        }

        public UIAutomation Find(TreeScope treeScope, ConditionBase condition)
        {
            var elements = new List<AutomationElement>();
            // Uses the same collection pattern as the selector search, but through FlaUI's FindAll
            // with the given scope and condition.
            ElementExs.ForEach(x => { elements.AddRange(x.FindAll(treeScope, condition)); });
            return new UIAutomation(elements);
        }

        public void ForEach(Action<AutomationElement> action)
        {
            ElementExs.ForEach(action);
        }

        #region UIAutomation extension from List<AutomationElement>

        /// <summary>
        /// The members in this region act on this wrapper's own list, unlike Filter and Find, which
        /// build new wrappers.
        /// </summary>
        public int Capacity { get => ElementExs.Capacity; set => ElementExs.Capacity = value; }

        public void Clear()
        {
            ElementExs.Clear();
        }

        public bool Contains(AutomationElement item)
        {
            return ElementExs.Contains(item);
        }

        public bool Exists(Predicate<AutomationElement> match)
        {
            return ElementExs.Exists(match);
        }

        [System.Runtime.TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
        public bool Remove(AutomationElement item)
        {
            return ElementExs.Remove(item);
        }

        public int RemoveAll(Predicate<AutomationElement> match)
        {
            return ElementExs.RemoveAll(match);
        }

        public void RemoveAt(int index)
        {
            // Unlike At, a bad index here throws, because it goes straight to List.RemoveAt and
            // negative values are not mapped.
            ElementExs.RemoveAt(index);
        }

        public void Reverse()
        {
            ElementExs.Reverse();
        }

        public void Sort(Comparison<AutomationElement> comparison)
        {
            ElementExs.Sort(comparison);
        }

        public void Sort()
        {
            ElementExs.Sort();
        }

        public void Sort(IComparer<AutomationElement> comparer)
        {
            ElementExs.Sort(comparer);
        }

        /// <summary>
        /// Returns a copy of the list, so later changes to the wrapper leave the array as it was.
        /// </summary>
        public AutomationElement[] ToArray()
        {
            return ElementExs.ToArray();
        }

        #endregion UIAutomation extension from List<AutomationElement>


        #region IEnumerable implementation

        public IEnumerator<AutomationElement> GetEnumerator()
        {
            // Adding or removing elements while enumerating invalidates this enumerator, as with
            // any List.
            return ElementExs.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ElementExs.GetEnumerator();
        }

        #endregion IEnumerable implementation

        #region IDisposable implementation

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases nothing itself; disposing only calls GC.SuppressFinalize, and the shared
        /// automation object stays alive.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        #endregion IDisposable implementation
    }
}
