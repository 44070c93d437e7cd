/*
 * Checks that every listed member of AxFBControl0 throws InvalidActiveXStateException naming the
 * call while no ActiveX instance exists, both on a fresh control and after the host callbacks ran.
 * Also checks that the event interface's provider can be built from, and disposed with, a
 * connection point container.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using AxMelvoTix;
using Xunit;

public class AxFBControl0Tests
{
    /// <summary>
    /// Subclass that exposes AxHost's protected callbacks so a test can run them on a control that
    /// has no ActiveX instance.
    /// </summary>
    class Host : AxFBControl0
    {
        public void AttachAndSink()
        {
            AttachInterfaces();
            CreateSink();
            DetachSink();
        }
    }

    /// <summary>
    /// Only has to be an IConnectionPointContainer; its methods throw if they are reached.
    /// </summary>
    class Container : IConnectionPointContainer
    {
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { throw new NotSupportedException(); }
    }

    static void Throws(string name, Action call)
    {
        var e = Assert.Throws<AxHost.InvalidActiveXStateException>(call);
        // The whole ToString text must match, for example "Invoke:GetDispID".
        Assert.Equal("Invoke:" + name, e.ToString());
    }

    static void EveryCallThrows(AxFBControl0 control)
    {
        var dp = new stdole.DISPPARAMS();
        uint refArg = 0;
        object refVar = null;
        Throws("GetDispID", () => control.GetDispID("x", 0, out int pid));
        Throws("RemoteInvokeEx", () => control.RemoteInvokeEx(0, 0, 0, ref dp, out object res, out stdole.EXCEPINFO pei, null, 0, ref refArg, ref refVar));
        Throws("DeleteMemberByName", () => control.DeleteMemberByName("x", 0));
        Throws("DeleteMemberByDispID", () => control.DeleteMemberByDispID(0));
        Throws("GetMemberProperties", () => control.GetMemberProperties(0, 0, out uint grfdex));
        Throws("GetMemberName", () => control.GetMemberName(0, out string name));
        Throws("GetNextDispID", () => control.GetNextDispID(0, 0, out int pid));
        Throws("GetNameSpaceParent", () => control.GetNameSpaceParent(out object parent));
    }

    [Fact]
    public void CallsBeforeTheControlExistsThrowNamingTheCall()
    {
        EveryCallThrows(new AxFBControl0());
    }

    [Fact]
    public void HostCallbacksWithoutAnInstanceLeaveCallsThrowing()
    {
        var host = new Host();
        // After these callbacks run, the calls must still fail in the same way as on a fresh
        // control.
        host.AttachAndSink();
        EveryCallThrows(host);
    }

    [Fact]
    public void EventProviderIsCreatedFromTheContainer()
    {
        var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(MelvoTix.IFBComEventSource_Event), typeof(ComEventInterfaceAttribute));
        ((IDisposable)Activator.CreateInstance(attribute.EventProvider, new Container())).Dispose();
        // Activator wraps the constructor's failure in TargetInvocationException; a plain object
        // gives an InvalidCastException inside it.
        var e = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(attribute.EventProvider, new object()));
        Assert.IsType<InvalidCastException>(e.InnerException);
    }
}
