/*
 * Declares, for COM interop with the Internet Explorer HTML document model, a handful of
 * interfaces that each carry a small subset of their members. ComImport with TypeIdentifier makes
 * each one a type-equivalent local copy identified by its Guid, so no interop assembly has to be
 * referenced. Navigation runs from a document's forms collection to form elements, then to their
 * input elements and parent elements, whose class name and style can be read. Input values can be
 * read and set, and inputs focused.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
    /// <summary>
    /// DefaultMember lets late-bound callers treat item as the collection's default member.
    /// </summary>
    [DefaultMember("item")]
    [ComImport, Guid("3050F21F-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier]
    public interface IHTMLElementCollection : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard enumerator id; the custom marshaler turns the COM IEnumVARIANT
        /// into an IEnumerator so foreach works over the collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 is the default value member. name may be an element id or name string, or a
        /// numeric position; index picks among several elements sharing that name. The result comes
        /// back as a late-bound IDispatch object.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        object item([In, Optional, MarshalAs(UnmanagedType.Struct)] object name, [In, Optional, MarshalAs(UnmanagedType.Struct)] object index);
    }

    [ComImport, Guid("3050F25E-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier]
    public interface IHTMLStyle
    {
        // Properties
        [DispId(-2147413041)]
        string display { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-2147413041)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(-2147413041)] set; }
    }

    [ComImport, Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier]
    public interface IHTMLElement
    {
        // Properties
        [DispId(-2147417111)]
        string className { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-2147417111)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(-2147417111)] set; }
        /// <summary>
        /// Shares its DispId with HTMLFormElement.parentElement, so both reach the same property of
        /// the underlying element.
        /// </summary>
        [DispId(-2147418104)]
        IHTMLElement parentElement { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-2147418104)] get; }
        /// <summary>
        /// Inline style of the element, through which its display value can be read or changed.
        /// </summary>
        [DispId(-2147418038)]
        IHTMLStyle style { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-2147418038)] get; }
    }

    /// <summary>
    /// Document interface exposing only the forms collection; it extends the empty IHTMLDocument
    /// base declared below.
    /// </summary>
    [ComImport, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), TypeIdentifier]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        // Properties
        [DispId(1010)]
        IHTMLElementCollection forms { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1010)] get; }
    }
    /// <summary>
    /// Empty base interface that IHTMLDocument2's inheritance needs.
    /// </summary>
    [ComImport, Guid("626FC520-A41E-11CF-A731-00A0C9082637"), TypeIdentifier]
    public interface IHTMLDocument
    {
    }

    /// <summary>
    /// The form element's members that the fill path reads: its id, its parent and its inputs.
    /// </summary>
    [ComImport, Guid("3050F1F7-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier]
    public interface HTMLFormElement
    {
        /// <summary>
        /// The form's id attribute, read-only in this declaration.
        /// </summary>
        [DispId(-2147417110)]
        string id { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-2147417110)] get; }
        [DispId(-2147418104)]
        IHTMLElement parentElement { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-2147418104)] get; }
        /// <summary>
        /// Returns the form's descendants with the given tag name, e.g. "input", as a collection
        /// whose items are late-bound element objects.
        /// </summary>
        [DispId(-2147417063)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IHTMLElementCollection getElementsByTagName([In, MarshalAs(UnmanagedType.BStr)] string v);
    }

    /// <summary>
    /// Input element members: id and name for identifying the field, a settable value, and focus.
    /// </summary>
    [ComImport, Guid("3050F5D2-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier]
    public interface HTMLInputElement
    {
        [DispId(-2147417110)]
        string id { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-2147417110)] get; }
        [DispId(-2147418112)]
        string name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-2147418112)] get; }
        /// <summary>
        /// Setting value writes the text shown in the input field.
        /// </summary>
        [DispId(-2147413011)]
        string value { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-2147413011)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(-2147413011)] set; }
        /// <summary>
        /// Moves keyboard focus to the input.
        /// </summary>
        [DispId(-2147416112)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void focus();
    }
}
