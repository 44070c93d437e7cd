#pragma warning disable 1591

namespace MelvoTix {
    using System.Runtime.InteropServices;
    
    internal sealed partial class IFBComEventSource_EventProvider : IFBComEventSource_Event, System.IDisposable {
        
        private System.WeakReference m_wkConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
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
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmpConnectionPoint));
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
    }
}
#pragma warning restore 1591
