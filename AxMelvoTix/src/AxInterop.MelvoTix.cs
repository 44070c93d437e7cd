/*
 * Hosts a COM ActiveX control, identified by a fixed CLSID, as a Windows Forms control. Once the
 * control is created, AttachInterfaces stores its IFBControl interface in ocx. Each public method
 * checks ocx and then passes its arguments and results straight to the matching IFBControl call.
 * CreateSink connects an AxFBControl0EventMulticaster to the control's IFBComEventSource
 * connection point, and DetachSink releases that connection through the saved cookie.
 */
namespace AxMelvoTix
{
    /// <summary>
    /// The CLSID here is the same string that the constructor passes to the AxHost base, which uses
    /// it to create the COM control.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{e8c77137-e224-5791-b6e9-ff0305797a13}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxFBControl0
        : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds. If the cast fails, it remains null and every
        /// forwarding method throws InvalidActiveXStateException.
        /// </summary>
        private MelvoTix.IFBControl ocx;
        private AxFBControl0EventMulticaster eventMulticaster;
        /// <summary>
        /// Set only by CreateSink. DetachSink needs it to disconnect the event sink.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        public AxFBControl0() : 
                base("e8c77137-e224-5791-b6e9-ff0305797a13")
        {
        }
        /// <summary>
        /// Each forwarding method follows the same pattern. It throws InvalidActiveXStateException,
        /// naming itself, when ocx is null, and otherwise makes the matching IFBControl call.
        /// </summary>
        public virtual void GetDispID(string bstrName, uint grfdex, out int pid)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDispID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetDispID(bstrName, grfdex, out pid);
        }
        /// <summary>
        /// The ref and out arguments, including the stdole DISPPARAMS and EXCEPINFO structs, pass
        /// through unchanged, so the control writes its results directly into the caller's
        /// variables.
        /// </summary>
        public virtual void RemoteInvokeEx(int id, uint lcid, uint dwFlags, ref stdole.DISPPARAMS pdp, out object pvarRes, out stdole.EXCEPINFO pei, MelvoTix.IServiceProvider pspCaller, uint cvarRefArg, ref uint rgiRefArg, ref object rgvarRefArg)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoteInvokeEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoteInvokeEx(id, lcid, dwFlags, ref pdp, out pvarRes, out pei, pspCaller, cvarRefArg, ref rgiRefArg, ref rgvarRefArg);
        }
        public virtual void DeleteMemberByName(string bstrName, uint grfdex)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteMemberByName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DeleteMemberByName(bstrName, grfdex);
        }
        public virtual void DeleteMemberByDispID(int id)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteMemberByDispID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DeleteMemberByDispID(id);
        }
        public virtual void GetMemberProperties(int id, uint grfdexFetch, out uint pgrfdex)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMemberProperties", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetMemberProperties(id, grfdexFetch, out pgrfdex);
        }
        public virtual void GetMemberName(int id, out string pbstrName)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMemberName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetMemberName(id, out pbstrName);
        }
        public virtual void GetNextDispID(uint grfdex, int id, out int pid)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNextDispID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetNextDispID(grfdex, id, out pid);
        }
        public virtual void GetNameSpaceParent(out object ppunk)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNameSpaceParent", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetNameSpaceParent(out ppunk);
        }
        /// <summary>
        /// If the ActiveX control exposes source interfaces, we'll hook up our event handlers now
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxFBControl0EventMulticaster(this);
                // Uses ocx as the event source, so it relies on AttachInterfaces having already
                // set it. If the cookie constructor throws, the exception is swallowed and cookie
                // stays null, so no events reach the multicaster.
                cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(MelvoTix.IFBComEventSource));
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Disconnects the event sink from the ActiveX control
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is null here, and the resulting exception is caught
                // like any failure from Disconnect.
                cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Called when the ActiveX control is actually instantiated.  We now have valid
        /// Instance pointers for all the control's interfaces and other properties (e.g.
        /// nextCtl)
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the control's underlying COM object, and the cast retrieves its
                // IFBControl interface.
                this.ocx = ((MelvoTix.IFBControl)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
    /// <summary>
    /// Event sink connected to the ActiveX control's event source
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxFBControl0EventMulticaster
        : MelvoTix.IFBComEventSource
    {
        /// <summary>
        /// Holds the wrapper control that created this sink.
        /// </summary>
        private AxFBControl0 parent;
        public AxFBControl0EventMulticaster(AxFBControl0 parent)
        {
            this.parent = parent;
        }
    }
}
