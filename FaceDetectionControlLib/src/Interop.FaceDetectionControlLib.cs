/*
 * Declares managed bindings for a COM face-detection control, so .NET code can create it and call
 * it through IDispatch. FaceDetectionControlClass is the creatable object, and
 * _DFaceDetectionControl lists its callable members by DispId. The FaceDetectionControl interface
 * lets callers write "new FaceDetectionControl()" and receive a class instance. The events
 * interface declares nothing, and the sink helper holds only a cookie field. None of the control
 * members has a managed body: the runtime forwards each call to the COM object and marshals
 * strings as BSTRs.
 */
namespace FaceDetectionControlLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM reaches
    /// this sink only through _DFaceDetectionControlEvents. FHidden keeps the type out of
    /// type-library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DFaceDetectionControlEvents_SinkHelper : _DFaceDetectionControlEvents
    {
        /// <summary>
        /// A public 32-bit field that the constructor starts at 0. It is sized to hold the DWORD
        /// cookie that IConnectionPoint.Advise returns and that Unadvise later needs to detach the
        /// sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create sink instances.
        /// </summary>
        internal _DFaceDetectionControlEvents_SinkHelper()
        {
            // Assigning 0 matches the field's default value. It is the value the cookie has before
            // anything is stored in it.
            this.m_dwCookie = 0;
        }
    }

    /// <summary>
    /// With ComImport, the Guid is the CLSID, so "new" activates the registered COM class instead
    /// of running managed code. If that class is not registered, creation fails with a
    /// COMException. ComSourceInterfaces takes interface names in one string, separated and ended
    /// by null characters, which is why the name ends in "\0\0".
    /// </summary>
    [ComImport, Guid("E79E2820-CCD3-41F9-AD61-E749F935341D"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("FaceDetectionControlLib._DFaceDetectionControlEvents\0\0")]
    public class FaceDetectionControlClass : _DFaceDetectionControl, FaceDetectionControl, _DFaceDetectionControlEvents_Event
    {
        /// <summary>
        /// DispId -552 is the standard dispatch id for an about box. InternalCall with
        /// MethodCodeType.Runtime means the method has no IL body, and the CLR supplies the call
        /// into the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// imageFile is converted to a BSTR for the duration of the call, and In means nothing is
        /// copied back. The count comes back as an int, while DetectedRectGetCount returns a short;
        /// the two are separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern int CountFaces([In, MarshalAs(UnmanagedType.BStr)] string imageFile);
        /// <summary>
        /// The double is passed unchanged, and no range check happens on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void SetScaleFactor(double scale);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void SetMinNeighbors(int neighbors);
        /// <summary>
        /// Width and height travel as two separate ints, in that order (cx then cy). SetMaxSize
        /// below takes the same pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void SetMinSize(int cx, int cy);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void SetMaxSize(int cx, int cy);
        /// <summary>
        /// The file name is sent as an input-only BSTR, like the other string parameters in this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern void SetSaveResults([In, MarshalAs(UnmanagedType.BStr)] string imageFile);
        /// <summary>
        /// SetFrontalFaceCascade and SetProfileFaceCascade differ only in DispId (9 and 10).
        /// Swapping those numbers would send each file to the other setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern void SetFrontalFaceCascade([In, MarshalAs(UnmanagedType.BStr)] string cascadeFile);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern void SetProfileFaceCascade([In, MarshalAs(UnmanagedType.BStr)] string cascadeFile);
        /// <summary>
        /// No member uses DispId 2, 7, 11 or 13. The ids are lookup keys, so the gaps are harmless,
        /// but renumbering members to close them would route calls to the wrong methods.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDefaults();
        /// <summary>
        /// The getter converts the returned BSTR into a managed string, and the setter sends the
        /// value as an input-only BSTR. Both accessors share DispId 14 and are told apart as
        /// property get and put.
        /// </summary>
        [DispId(14)]
        public virtual extern string LicenseKey { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// All four values are 16-bit, so callers holding ints must cast. An unchecked cast wraps:
        /// (short)40000 becomes -25536, while a checked cast throws OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        public virtual extern void Add2BlackList(short iX, short iY, short iWidth, short iHeight);
        /// <summary>
        /// ClearBlackList takes no arguments and returns nothing, so there is no managed signal of
        /// how many entries were removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)]
        public virtual extern void ClearBlackList();
        /// <summary>
        /// The count is a short, so it covers at most 32767 rectangles.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short DetectedRectGetCount();
        /// <summary>
        /// Each coordinate is a separate call with a 16-bit index. Reading n rectangles therefore
        /// costs 4n + 1 calls into the control, counting DetectedRectGetCount.
        /// </summary>
        [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short DetectedRectGetX(short iIndex);
        [DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short DetectedRectGetY(short iIndex);
        [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short DetectedRectGetWidth(short iIndex);
        /// <summary>
        /// Height completes the X, Y, Width, Height set of per-rectangle getters, with consecutive
        /// DispIds 18 to 21.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(21)]
        public virtual extern short DetectedRectGetHeight(short iIndex);
        /// <summary>
        /// bool members on a COM interface marshal as VARIANT_BOOL by default, so true crosses as
        /// -1 and false as 0.
        /// </summary>
        [DispId(22)]
        public virtual extern bool EnableFrontalFace { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(23)]
        public virtual extern bool EnableProfileFace { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// The four Enable properties for face kinds use DispIds 22 to 25, and each is a separate
        /// get/put pair.
        /// </summary>
        [DispId(24)]
        public virtual extern bool EnableTiltedFrontalFace { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(25)]
        public virtual extern bool EnableTiltedProfileFace { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// EnableEqualizeHistogram is the last member, at DispId 26. The same id must appear in the
        /// interface declaration below.
        /// </summary>
        [DispId(26)]
        public virtual extern bool EnableEqualizeHistogram { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }

    /// <summary>
    /// This is a pure dispatch interface (InterfaceIsIDispatch, and FDispatchable marks it
    /// dispatchable). Calls are resolved by DispId, not by vtable slot, so member order does not
    /// matter but every DispId must match the type library exactly.
    /// </summary>
    [ComImport, Guid("65F19686-86CA-4A33-813A-AAF14BA2E4A5"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFaceDetectionControl
    {
        /// <summary>
        /// The interface mirrors the class member for member. Changing a DispId or signature here
        /// without the matching change in FaceDetectionControlClass leaves the two out of step.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        void AboutBox();
        /// <summary>
        /// Calls made through this interface resolve to DispId 1. The string parameter is marshaled
        /// as an input-only BSTR, as in the class.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CountFaces([In, MarshalAs(UnmanagedType.BStr)] string imageFile);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetScaleFactor(double scale);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void SetMinNeighbors(int neighbors);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetMinSize(int cx, int cy);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void SetMaxSize(int cx, int cy);
        /// <summary>
        /// The image path is passed as an input-only BSTR, matching the class declaration that also
        /// uses DispId 8.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSaveResults([In, MarshalAs(UnmanagedType.BStr)] string imageFile);
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFrontalFaceCascade([In, MarshalAs(UnmanagedType.BStr)] string cascadeFile);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void SetProfileFaceCascade([In, MarshalAs(UnmanagedType.BStr)] string cascadeFile);
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDefaults();
        /// <summary>
        /// The property carries MarshalAs on both the return value and the setter parameter.
        /// Dropping either changes how the string crosses to the control.
        /// </summary>
        [DispId(14)]
        string LicenseKey { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// The same 16-bit limit applies to calls made through this interface, so values outside
        /// -32768..32767 must be cast before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void Add2BlackList(short iX, short iY, short iWidth, short iHeight);
        [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearBlackList();
        /// <summary>
        /// The count and all indices are shorts here as well, so index arithmetic done in int needs
        /// a cast back to short.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short DetectedRectGetCount();
        [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short DetectedRectGetX(short iIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(19)]
        short DetectedRectGetY(short iIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        short DetectedRectGetWidth(short iIndex);
        /// <summary>
        /// Height uses DispId 21, the last of the four rectangle getters.
        /// </summary>
        [DispId(21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short DetectedRectGetHeight(short iIndex);
        /// <summary>
        /// These properties marshal as VARIANT_BOOL, the same as the class versions.
        /// </summary>
        [DispId(22)]
        bool EnableFrontalFace { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(23)]
        bool EnableProfileFace { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(24)]
        bool EnableTiltedFrontalFace { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(25)]
        bool EnableTiltedProfileFace { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// DispId 26 matches the class declaration, and keeping both copies equal is what lets the
        /// two paths reach the same property.
        /// </summary>
        [DispId(26)]
        bool EnableEqualizeHistogram { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }

    /// <summary>
    /// The control's source interface, dispatch-only like _DFaceDetectionControl. The control
    /// raises no events, so it declares no members.
    /// </summary>
    [ComImport, Guid("8B5619DA-5B50-47A3-BBF4-C30FF2A7FF42"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFaceDetectionControlEvents
    {
    }

    /// <summary>
    /// The managed event interface for _DFaceDetectionControlEvents. Subscriptions go through the
    /// event provider, which advises sink helpers on the control's connection point.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_DFaceDetectionControlEvents), typeof(_DFaceDetectionControlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DFaceDetectionControlEvents_Event
    {
    }

    /// <summary>
    /// The coclass interface. It shares the GUID of _DFaceDetectionControl, and CoClass makes
    /// "new FaceDetectionControl()" create a FaceDetectionControlClass.
    /// </summary>
    [ComImport, Guid("65F19686-86CA-4A33-813A-AAF14BA2E4A5"), CoClass(typeof(FaceDetectionControlClass))]
    public interface FaceDetectionControl : _DFaceDetectionControl, _DFaceDetectionControlEvents_Event
    {
    }
}
