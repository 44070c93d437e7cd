/*
 * Declares COM interop types: a dual control interface, two memberless interfaces, and an event
 * interface paired with a provider class that works against a COM object's connection points. The
 * provider holds the COM container only through a weak reference. Init looks up the connection
 * point for a fixed interface ID and creates an empty sink-helper list. Dispose and Finalize
 * release that connection point, clearing the field so the release happens once.
 */
#pragma warning disable 1591

namespace MelvoTix {
    using System.Runtime.InteropServices;
    
    internal sealed partial class IFBComEventSource_EventProvider : IFBComEventSource_Event, System.IDisposable {
        
        /// <summary>
        /// The weak reference's Target is cast back to IConnectionPointContainer when Init runs.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// Stays null until Init runs, which sets it to an empty list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until Init succeeds, and null again after Finalize releases it, which is how
        /// Finalize tells whether anything is left to release.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            // Interface ID of the event interface whose connection point is requested.
            System.Guid tmpIID = new System.Guid(new byte[] {
                        224,
                        180,
                        186,
                        159,
                        84,
                        27,
                        46,
                        81,
                        178,
                        8,
                        208,
                        147,
                        66,
                        254,
                        118,
                        96});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            // If the container has been collected, Target is null and the FindConnectionPoint call
            // above throws.
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public IFBComEventSource_EventProvider(object container) {
            // Held weakly so this provider does not keep the COM container alive; the cast throws
            // if container lacks IConnectionPointContainer.
            m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }

        public void Dispose() {
            this.Finalize();
            // Cleanup already ran, so the finalizer must not repeat it.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the runtime callable wrapper reference and nulls the field, so a second call
        /// finds null and does nothing.
        /// </summary>
        public void Finalize() {
            if ((m_ConnectionPoint != null)) {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
            }
        }
    }
    
    [ComImport()]
    [Guid("A6EF9860-C720-11D0-9337-00A0C90DCAA9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFBControl {
        /// <summary>
        /// For a ComImport interface, declaration order sets the vtable slots that follow the
        /// IDispatch methods, so reordering or removing members shifts every later call to the
        /// wrong slot.
        /// </summary>
        void GetDispID([MarshalAs(UnmanagedType.BStr)] string bstrName, uint grfdex, out int pid);
        /// <summary>
        /// pvarRes and rgvarRefArg are marshalled as VARIANTs, and rgiRefArg is passed by
        /// reference, as a pointer to a single uint.
        /// </summary>
        void RemoteInvokeEx(int id, uint lcid, uint dwFlags, ref stdole.DISPPARAMS pdp, [MarshalAs(UnmanagedType.Struct)] out object pvarRes, out stdole.EXCEPINFO pei, IServiceProvider pspCaller, uint cvarRefArg, ref uint rgiRefArg, [MarshalAs(UnmanagedType.Struct)] ref object rgvarRefArg);
        void DeleteMemberByName([MarshalAs(UnmanagedType.BStr)] string bstrName, uint grfdex);
        void DeleteMemberByDispID(int id);
        void GetMemberProperties(int id, uint grfdexFetch, out uint pgrfdex);
        void GetMemberName(int id, [MarshalAs(UnmanagedType.BStr)] out string pbstrName);
        void GetNextDispID(uint grfdex, int id, out int pid);
        void GetNameSpaceParent([MarshalAs(UnmanagedType.IUnknown)] out object ppunk);
    }
    
    /// <summary>
    /// With no members declared, managed code can only pass this through as an opaque COM
    /// reference, as RemoteInvokeEx does with pspCaller.
    /// </summary>
    [ComImport()]
    [Guid("6D5140C1-7436-11CE-8034-00AA006009FA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServiceProvider {
    }
    
    /// <summary>
    /// Dispatch-only interface, so calls on it go through IDispatch::Invoke rather than vtable
    /// slots.
    /// </summary>
    [ComImport()]
    [Guid("9FBAB4E0-1B54-512E-B208-D09342FE7660")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFBComEventSource {
    }
    
    /// <summary>
    /// Tells the runtime to use IFBComEventSource_EventProvider when event handlers are added to or
    /// removed from this interface on a COM object.
    /// </summary>
    [ComEventInterface(typeof(IFBComEventSource), typeof(IFBComEventSource_EventProvider))]
    public interface IFBComEventSource_Event {
    }
}
#pragma warning restore 1591
