/*
 * Declares just enough COM interop to enumerate the shell's open windows and to read each
 * browser's document, current URL and executable path. ShellWindows names ShellWindowsClass as its
 * coclass, so new ShellWindows() activates that COM class. foreach then walks the windows, and
 * each item can be cast to InternetExplorer.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SHDocVw
{
    /// <summary>
    /// Hand-declared subset of SHDocVw: the open shell windows and the browser each one hosts.
    /// Members are bound by DispId and the types by GUID, as in mshtml.cs.
    /// </summary>
    [ComImport, Guid("85CB6900-4D95-11CF-960C-0080C7F4EE85"), TypeIdentifier]
    public interface IShellWindows : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM enumerator id; the custom marshaler wraps the returned
        /// enumerator so foreach works, and new hides IEnumerable's member.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("85CB6900-4D95-11CF-960C-0080C7F4EE85"), CoClass(typeof(ShellWindowsClass)), TypeIdentifier]
    public interface ShellWindows : IShellWindows
    {
    }

    [ComImport, Guid("9BA05972-F6A8-11CF-A442-00A0C90A8F39"), ClassInterface(ClassInterfaceType.None)]
    public class ShellWindowsClass : ShellWindows
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern IEnumerator GetEnumerator();
    }

    [ComImport, Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E"), TypeIdentifier]
    public interface InternetExplorer
    {
        /// <summary>
        /// Returned as a late-bound IDispatch object for the caller to cast.
        /// </summary>
        [DispId(203)]
        object Document { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(203)] get; }
        [DispId(211)]
        string LocationURL { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(211)] get; }
        /// <summary>
        /// The hosting program's full path; the shell list holds folder windows as well as browser
        /// windows.
        /// </summary>
        [DispId(400)]
        string FullName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(400)] get; }
    }
}
