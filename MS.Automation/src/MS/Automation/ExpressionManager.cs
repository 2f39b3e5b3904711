/*
 * Finds UI Automation elements under a context element using CSS-like selectors. It supports
 * #AutomationId, .ClassName, ControlType names as tags, [Property op value] tests, descendant
 * (space) and child (>) combinators, and comma unions. A selector string is split by anchored
 * regexes into token groups, one per comma-separated part. Each group is compiled right to left
 * into a chain of search steps: each step runs FindAll at descendant or child scope from the
 * previous step's elements and keeps those that pass its filters. Comma groups are evaluated in
 * turn and merged without repeats. Compiled unions, property getters, class regexes and FindAll
 * results are kept in static dictionaries, and the FindAll cache is emptied whenever UseCache
 * changes value.
 */
using FlaUI.Core.AutomationElements;
using FlaUI.Core.AutomationElements.Infrastructure;
using FlaUI.Core.Conditions;
using FlaUI.Core.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Linq.Expressions;

namespace MS.Automation
{
    /// <summary>
    /// All state here is static and shared by every caller for the life of the process, and
    /// automationCache is emptied only through the UseCache setter.
    /// </summary>
    public static class ExpressionManager
    {
        #region Class & method ...
        /// <summary>
        /// 选择器缓存(key:选择器)
        /// </summary>
        private static Dictionary<string, List<List<Token>>> tokenCache = new Dictionary<string, List<List<Token>>>();

        /// <summary>
        /// 选择器缓存 (key:选择器)
        /// </summary>
        private static Dictionary<string, Func<AutomationElement, List<AutomationElement>>> keyValues = new Dictionary<string, Func<AutomationElement, List<AutomationElement>>>();

        /// <summary>
        /// 自动化对象缓存(key:对象 value:(key:子对象获取方式 value:子对象))
        /// </summary>
        private static Dictionary<AutomationElement, Dictionary<TreeScope, AutomationElement[]>> automationCache = new Dictionary<AutomationElement, Dictionary<TreeScope, AutomationElement[]>>();

        /// <summary>
        /// 多选择器执行锁
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// 词法单元
        /// </summary>
        class Token
        {

            /// <summary>
            /// 取值
            /// </summary>
            public string Value { get; set; }

            /// <summary>
            /// 词法类型
            /// </summary>
            public string Type { get; set; }

            /// <summary>
            /// 匹配结果
            /// </summary>
            public GroupCollection Matches { get; set; }
        }

        /// <summary>
        /// 正则表达式管理器
        /// </summary>
        class RegexManager
        {
            #region 正则表达式
            /// <summary>
            /// 获取指定ID属性的元素集合
            /// </summary>
            /// <example>#id</example>
            public static Regex ID = null;
            /// <summary>
            /// 获取指定Class属性的元素集合
            /// </summary>
            /// <example>.class</example>
            public static Regex CLASS = null;
            /// <summary>
            /// 获取指定标签的元素集合
            /// </summary>
            /// <example>div</example>
            public static Regex TAG = null;
            /// <summary>
            /// 获取指定属性的元素集合
            /// </summary>
            /// <example>input[value|="submit"]</example>
            public static Regex ATTR = null;
            /// <summary>
            /// 获取并集元素集合
            /// </summary>
            /// <example>#id2,#id3</example>
            public static Regex Comma = null;
            /// <summary>
            /// 选择器值合成
            /// </summary>
            /// <example>#id1>.class1 #id2</example>
            public static Regex Combinators = null;

            /// <summary>
            /// 选择器类型(key:类型 value:正则表达式)
            /// </summary>
            public static Dictionary<string, Regex> keys = new Dictionary<string, Regex>();

            /// <summary>
            /// 选择器值(key:选择器类型 value:AutomationElement过滤表达式)
            /// </summary>
            public static Dictionary<string, Func<GroupCollection, Func<AutomationElement, bool>>> keyValues = new Dictionary<string, Func<GroupCollection, Func<AutomationElement, bool>>>();

            /// <summary>
            /// 通过class获取Regex的缓存
            /// </summary>
            private static Dictionary<string, Regex> classCache = new Dictionary<string, Regex>();

            /// <summary>
            /// 通过properties获取AttributeValue的方法的缓存
            /// </summary>
            private static Dictionary<string, Func<AutomationElement, object>> attrCache = new Dictionary<string, Func<AutomationElement, object>>();

            /// <summary>
            /// 始终返回true
            /// </summary>
            /// <param name="automation"></param>
            /// <returns></returns>
            private static bool TagAlways(AutomationElement automation)
            {
                // Returned as the filter for an empty tag or "*", so such a tag narrows nothing
                // and the step keeps every element its scope finds.
                return true;
            }

            /// <summary>
            /// 构造函数
            /// </summary>
            static RegexManager()
            {
                // The pieces below are joined into the token regexes; identifier accepts a
                // backslash-escaped character, a word character or hyphen, or any character above
                // \xa0.
                string whitespace = "[\\x20\\t\\r\\n\\f]";
                string identifier = "(?:\\\\.|[\\w-]|[^\\x00-\\xa0])+";
                // Turns the class [\w-] into [\w#-], so an unquoted attribute value may also
                // contain '#'.
                string attributes = identifier.Replace("w", "w#");
                string operators = "([*^$|!~]?=)";
                // Groups: 1 is the property name, 2 the operator, 3 the opening quote, 4 the
                // quoted text (closed by the same quote through \3) and 5 an unquoted value;
                // operator and value are optional, so [Name="OK"] gives Name, =, ", OK.
                string attributeSelector = "\\[" + whitespace + "*(" + identifier + ")" + whitespace + "*" +
                    "(?:" + operators + whitespace + "*" +
                    "(?:(['\"])((?:\\\\.|[^\\\\])*?)\\3|(" + attributes + ")|)|)" + whitespace + "*\\]";

                // Every pattern is anchored with ^, so it only matches at the head of the text
                // still to be parsed.
                keys.Add("ID", ID = new Regex("^#(" + identifier + ")"));
                // The tag class becomes [\w*-], which lets "*" through as a tag name.
                keys.Add("TAG", TAG = new Regex("^(" + identifier.Replace("w", "w*") + ")"));
                keys.Add("ATTR", ATTR = new Regex("^" + attributeSelector));
                keys.Add("CLASS", CLASS = new Regex("^\\.(" + identifier + ")"));
                Comma = new Regex("^" + whitespace + "*," + whitespace + "*");
                // Group 1 holds the combinator. For "a > b" the leading whitespace is absorbed and
                // group 1 is ">". For "a b" the pattern backtracks and group 1 is " ".
                Combinators = new Regex("^" + whitespace + "*([\\x20\\t\\r\\n\\f>])" + whitespace + "*");

                // Each factory takes a token's regex groups and returns an element filter; it runs
                // once per token while a selector is compiled, not once per element.
                keyValues.Add("ID", delegate (GroupCollection arg)
                {
                    string id = arg[1].Value;
                    //属性过滤语句
                    return delegate (AutomationElement automation)
                    {
                        // Exact string comparison; any exception while reading the property counts
                        // as no match.
                        try { return automation.AutomationId == id; }
                        catch { return false; }
                    };
                });
                keyValues.Add("TAG", delegate (GroupCollection arg)
                {
                    string typeName = arg[1].Value;
                    if (string.IsNullOrEmpty(typeName) || typeName == "*")
                        return TagAlways;
                    // Enum.Parse is case-sensitive and throws ArgumentException for a name that is
                    // not a ControlType member, so "Button" works while "button" fails when the
                    // selector is compiled.
                    ControlType controlType = (ControlType)Enum.Parse(typeof(ControlType), typeName);
                    //属性过滤语句
                    return delegate (AutomationElement automation)
                    {
                        try { return automation.ControlType == controlType; }
                        catch { return false; }
                    };
                });
                keyValues.Add("ATTR", delegate (GroupCollection arg)
                {
                    string attributeName = arg[1].Value;
                    //属性判断操作符
                    string operatorValue = arg[2].Value;
                    //判断属性值(group.val||group.val)
                    string checkValue = arg[4].Value;
                    // The quoted text is preferred and the unquoted group is the fallback, so
                    // [Name=OK] takes "OK" from group 5.
                    if (string.IsNullOrEmpty(checkValue))
                        checkValue = arg[5].Value;
                    //如果使用" "作为分隔符，则转换为使用" "分隔
                    if (operatorValue == "~=")
                        checkValue = " " + checkValue + " ";

                    Func<AutomationElement, object> match = null;
                    // The getter is compiled once per property name through an expression tree and
                    // reused; Expression.Property throws ArgumentException when AutomationElement
                    // has no property of that name.
                    if (!attrCache.TryGetValue(attributeName, out match))
                    {
                        //通过属性动态获取值的方法
                        ParameterExpression p = Expression.Parameter(typeof(AutomationElement), "x");
                        Expression<Func<AutomationElement, object>> e = Expression.Lambda<Func<AutomationElement, object>>(Expression.Property(p, attributeName), p);
                        attrCache.Add(attributeName, match = e.Compile());
                    }

                    //属性过滤语句
                    return delegate (AutomationElement automation)
                    {
                        object value = null;
                        // An exception from the getter means the element does not match.
                        try { value = match(automation); }
                        catch { return false; }

                        // A null property satisfies only "!=", so [Name!="x"] keeps elements
                        // without a Name.
                        if (value == null)
                            return operatorValue == "!=";
                        // A bare [Prop] with no operator tests only that the property is non-null.
                        if (string.IsNullOrEmpty(operatorValue))
                            return true;

                        string val = value.ToString();
                        // Comparisons use the value's ToString() and are case-sensitive. With
                        // checkValue "Save": "^=" matches "Save As", "$=" matches "QuickSave",
                        // "*=" matches "AutoSaved", "|=" matches "Save" or "Save-All". For "~="
                        // the value is padded too: " File Save " contains " Save ".
                        switch (operatorValue)
                        {
                            case "=": return val == checkValue;
                            case "!=": return val != checkValue;
                            case "^=": return !string.IsNullOrEmpty(checkValue) && val.IndexOf(checkValue) == 0;
                            case "*=": return !string.IsNullOrEmpty(checkValue) && val.IndexOf(checkValue) > -1;
                            case "$=": return !string.IsNullOrEmpty(checkValue) && val.Length >= checkValue.Length && val.Substring(val.Length - checkValue.Length) == checkValue;
                            case "~=": return (" " + val + " ").IndexOf(checkValue) > -1;
                            case "|=": return val == checkValue || val.StartsWith(checkValue + "-", StringComparison.Ordinal);
                        }

                        return false;
                    };
                });
                keyValues.Add("CLASS", delegate (GroupCollection arg)
                {
                    string classValue = arg[1].Value;
                    Regex regx = null;
                    // One regex is built and cached per class name; it treats ClassName as
                    // whitespace-separated names, so ".Edit" matches "RichEdit Edit" but not
                    // "RichEdit".
                    if (!classCache.TryGetValue(classValue, out regx))
                        classCache.Add(classValue, regx = new Regex("(^|" + whitespace + ")" + classValue + "(" + whitespace + "|$)"));

                    return delegate (AutomationElement automation)
                    {
                        // A null ClassName makes IsMatch throw ArgumentNullException, which is
                        // caught and treated as no match.
                        try { return regx.IsMatch(automation.ClassName); }
                        catch { return false; }
                    };
                });
            }
            #endregion
        }

        /// <summary>
        /// 是否适用缓存
        /// </summary>
        private static bool _UseCache = true;
        /// <summary>
        /// 是否使用缓存
        /// </summary>
        public static bool UseCache
        {
            get { return _UseCache; }
            set
            {
                // Setting the current value again is a no-op and keeps the cache.
                if (_UseCache != value)
                {
                    // The same lock guards the outer dictionary in FromCombinators, so a search
                    // never looks up an entry while it is being removed.
                    lock (automationCache)
                    {
                        foreach (var item in automationCache)
                        {
                            item.Value.Clear();
                        }
                        automationCache.Clear();
                    }
                    _UseCache = value;
                }
            }
        }

        /// <summary>
        /// 通过选择器获取Token组
        /// </summary>
        /// <param name="selector">选择器</param>
        /// <returns></returns>
        private static List<List<Token>> GetTokenGroup(string selector)
        {
            // Builds one token list per comma-separated part by repeatedly stripping a comma, a
            // combinator and selector pieces off the head of the remaining text.
            List<List<Token>> result = null;
            //从tokenCache中查找匹配结果（key：selector，value：匹配结果）
            if (tokenCache.TryGetValue(selector, out result))
                return result;
            //匹配结果
            Match matchResult = null;
            //开始循环之前是否已经处理过匹配
            bool matched = false;
            //剩余查询语句
            string unmatchString = selector;
            //选择器Token
            List<Token> tokens = null;
            //token组
            result = new List<List<Token>>();

            while (unmatchString.Length > 0)
            {
                // 如果已处理过匹配则匹配逗号
                if (!matched || (matchResult = RegexManager.Comma.Match(unmatchString)) != null)
                {
                    // The first pass always opens a list. Later passes open a new one only when a
                    // comma was just stripped; otherwise tokens keep going into the current list.
                    if (!matched || matchResult.Success)
                    {
                        if (matched && matchResult.Success)
                            //从剩余查询语句中移除逗号
                            unmatchString = unmatchString.Substring(matchResult.Value.Length);
                        //添加Token
                        result.Add(tokens = new List<Token>());
                    }
                }
                // From here matched records whether this pass consumed anything; a pass that
                // consumes nothing ends the loop.
                matched = false;
                //匹配分隔符
                if ((matchResult = RegexManager.Combinators.Match(unmatchString)) != null && matchResult.Success)
                {
                    // A combinator alone counts as progress, so trailing whitespace still yields a
                    // " " token.
                    matched = true;
                    tokens.Add(new Token { Value = matchResult.Value, Type = matchResult.Groups[1].Value });
                    //从剩余查询语句中移除分隔符
                    unmatchString = unmatchString.Substring(matchResult.Value.Length);
                }
                //匹配其他选择器类型
                foreach (var key in RegexManager.keys)
                {
                    // The four patterns are tried in turn within one pass, each against what the
                    // previous one left. "#ok.x" yields an ID token and then a CLASS token in a
                    // single pass.
                    if ((matchResult = key.Value.Match(unmatchString)) != null && matchResult.Success)
                    {
                        matched = true;
                        tokens.Add(new Token { Value = matchResult.Value, Type = key.Key, Matches = matchResult.Groups });
                        //从剩余查询语句中移除关键字
                        unmatchString = unmatchString.Substring(matchResult.Value.Length);
                    }
                }
                //如果不继续匹配，则退出循环
                if (!matched)
                    break;
            }
            //如果匹配不成功，则抛出异常
            if (unmatchString.Length > 0)
                throw new NotSupportedException(string.Format("选择器语法错误！(原：{0})=>(错:{1})", selector, unmatchString));
            // "#a > .b, Button" gives [ID, ">", CLASS] and [TAG]; an empty selector gives no
            // lists, and a trailing comma gives an empty last list.
            return result;
        }

        /// <summary>
        /// 获取匹配规则
        /// </summary>
        /// <param name="list">匹配集合(有序)</param>
        /// <returns></returns>
        private static Func<AutomationElement, bool> MatcherFromGroup(List<Func<AutomationElement, bool>> list)
        {
            // A null list matches everything; an empty list also does, since the loop below then
            // has nothing to reject.
            if (list == null)
                return a => true;
            // A single filter is returned as is, avoiding a wrapping delegate.
            if (list.Count == 1)
                return list[0];

            return a =>
            {
                // The list was filled right to left, so walking it backwards applies the filters
                // in selector order, stopping at the first one that fails.
                for (int i = list.Count - 1; i > -1; i--)
                    if (!list[i](a))
                        return false;
                return true;
            };
        }

        /// <summary>
        /// 通过分隔符构建子对象查找表达式
        /// </summary>
        /// <param name="token">分隔符词法单元</param>
        /// <param name="match">匹配规则</param>
        /// <returns></returns>
        private static Func<AutomationElement, AutomationElement[]> FromCombinators(Token token, Func<AutomationElement, bool> match)
        {
            // The step runs against one element: it finds candidates at the combinator's scope and
            // keeps those passing the compound's filters.
            return delegate (AutomationElement automation)
            {
                //默认查找所有后代，">"时只查找子对象
                TreeScope scope = TreeScope.Descendants;
                if (token.Type == ">")
                    scope = TreeScope.Children;

                AutomationElement[] elements = null;
                // With caching on, FindAll runs at most once per element and scope until the cache
                // is cleared, and later steps or groups reuse the same array.
                if (UseCache)
                {
                    Dictionary<TreeScope, AutomationElement[]> scopeCache = null;
                    lock (automationCache)
                    {
                        // The outer lock is released before the FindAll call, so a slow search on
                        // one element does not block lookups for others.
                        if (!automationCache.TryGetValue(automation, out scopeCache))
                            automationCache.Add(automation, scopeCache = new Dictionary<TreeScope, AutomationElement[]>());
                    }
                    lock (scopeCache)
                    {
                        if (!scopeCache.TryGetValue(scope, out elements))
                            scopeCache.Add(scope, elements = automation.FindAll(scope, TrueCondition.Default));
                    }
                }

                // When caching is off, elements is still null and a fresh FindAll is made.
                return Array.FindAll(elements ?? automation.FindAll(scope, TrueCondition.Default), x => match(x));
            };
        }

        /// <summary>
        /// 通过词法构建表达式
        /// </summary>
        /// <param name="tokens">词法单元(无序)</param>
        /// <returns></returns>
        private static Func<AutomationElement, List<AutomationElement>> CreateAutomationExpressionFromTokens(List<Token> tokens)
        {
            //当前token
            Token token = null;
            //关键字字表值
            Func<GroupCollection, Func<AutomationElement, bool>> matchValue = null;
            //匹配集合
            List<Func<AutomationElement, bool>> lefts = new List<Func<AutomationElement, bool>>();
            //结果集合
            List<Func<AutomationElement, AutomationElement[]>> results = new List<Func<AutomationElement, AutomationElement[]>>();

            // Tokens are read right to left, collecting filters until a combinator closes them
            // into a step with that combinator's scope. "#a > .b" gives a child step filtered by
            // .b, then the leftover #a becomes a leading descendant step. For "> #a" no leftover
            // remains, so only children of the context are searched.
            for (int i = tokens.Count - 1; i > -1; i--)
            {
                //获取一条有序词法
                token = tokens[i];
                //获取值匹配表达式
                if (RegexManager.keyValues.TryGetValue(token.Type, out matchValue))
                    //添加匹配表达式
                    lefts.Add(matchValue(token.Matches));
                //未匹配到值则通过分隔符进行分组(反向插入)
                else
                {
                    //添加匹配规则
                    results.Insert(0, FromCombinators(token, MatcherFromGroup(lefts)));
                    // Filters seen next belong to the compound on the left of this combinator.
                    lefts = new List<Func<AutomationElement, bool>>();
                }
            }


            //如果剩余未处理Token
            if (lefts.Count > 0)
                results.Insert(0, FromCombinators(new Token { Type = " " }, MatcherFromGroup(lefts)));

            // A lone step is run straight from the context and copied into a new list.
            if (results.Count == 1)
                return automation => new List<AutomationElement>(results[0](automation));

            // Steps run in order: the first from the context, each later one from every element
            // the previous step produced, with the outputs concatenated. Repeats within a group
            // are not removed here; only the comma union below removes them.
            return automation =>
            {
                var result = default(List<AutomationElement>);
                var list = default(List<AutomationElement>);

                foreach (var item in results)
                {
                    if (result == null)
                        result = new List<AutomationElement>(item(automation));
                    else
                    {
                        result.ForEach(x =>
                        {
                            if (list == null)
                                list = new List<AutomationElement>(item(x));
                            else
                                list.AddRange(item(x));
                        });
                        // A step that matched nothing leaves list null; the result stays empty
                        // instead of the next step searching from the context again.
                        result = list ?? new List<AutomationElement>();
                        // Reset so the next combinator step starts a fresh list.
                        list = default(List<AutomationElement>);
                    }
                }
                // result is null only when the group has no tokens, as after a trailing comma, and
                // then contributes an empty list.
                return result ?? new List<AutomationElement>();
            };
        }

        /// <summary>
        /// 通过选择器构建表达式
        /// </summary>
        /// <param name="selector">选择器</param>
        /// <returns></returns>
        public static Func<AutomationElement, List<AutomationElement>> CreateAutomationExpressionFromSelector(string selector)
        {
            //选择器语法表达式
            Func<AutomationElement, List<AutomationElement>> result = null;
            //根据缓存表达式词法单元
            lock (keyValues)
                if (keyValues.TryGetValue(selector, out result))
                    return result;

            //未找到则解析表达式
            List<List<Token>> selectorGroup = GetTokenGroup(selector);

            // One compiled function per comma-separated group, in selector order.
            List<Func<AutomationElement, List<AutomationElement>>> gs = new List<Func<AutomationElement, List<AutomationElement>>>();
            foreach (List<Token> tokens in selectorGroup)
            {
                //添加对应选择器处理表达式
                gs.Add(CreateAutomationExpressionFromTokens(tokens));
            }

            // A single-group selector is returned without entering keyValues; only comma unions
            // are stored there.
            if (gs.Count == 1)
                return gs[0];

            //添加选择器到表达式缓存
            // Two threads may build the same selector at once: the later one replaces the entry.
            lock (keyValues) keyValues[selector] = result = delegate (AutomationElement automation)
            {
                // Every union delegate shares lockObj, so only one union runs at a time.
                var results = default(List<AutomationElement>);

                lock (lockObj)
                {
                    if (UseCache)
                    {
                        // Each assignment runs the setter and empties automationCache, so each
                        // union call starts from fresh FindAll results while its groups still
                        // share searches with each other.
                        UseCache = false;
                        UseCache = true;
                    }
                    //根据不同选择器执行匹配
                    foreach (var x in gs)
                    {
                        // The first group's list becomes the result itself, and its order is kept.
                        if (results == null)
                            results = x(automation);
                        else
                        {
                            x(automation).ForEach(y =>
                           {
                               // Later groups add only elements not already present by Equals, so
                               // an element matched by both "#a" and ".b" appears once.
                               if (!results.Contains(y))
                                   results.Add(y);
                           });
                        }
                    }
                }
                // With no groups, as for an empty selector, results stays null and the caller
                // receives null.
                return results;
            };
            //返回选择器
            return result;
        }

        /// <summary>
        /// 通过选择器合并获取AutomationElement列表
        /// </summary>
        /// <param name="context">当前容器</param>
        /// <param name="selector">选择器(e.g:#id,.class,[properties="value"],tag,#id, .class,[properties="value"],tag)</param>
        /// <returns></returns>
        public static List<AutomationElement> FindBySelector(AutomationElement context, string selector)
        {
            //从选择器缓存字典中查找选择器，value：选择器组成方法
            return CreateAutomationExpressionFromSelector(selector)(context);
        }
        #endregion
    }
}
