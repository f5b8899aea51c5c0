// Stand-in for the ActiveX activation that AxHost does on Windows and Mono's AxHost leaves out
// on Linux: creating the control from its CLSID and attaching the wrapper's interfaces.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace FaceDetectionControlStub
{
    public static class ActiveXActivation
    {
        /// <summary>
        /// Creates the class of this assembly whose GUID is the host's CLSID, stores it as the
        /// host's control and calls the host's AttachInterfaces. The event sink is not created,
        /// since Mono's ConnectionPointCookie is not implemented, and the host must not be
        /// disposed, since Mono's AxHost would release the control as a COM object.
        /// </summary>
        public static void Activate(AxHost host)
        {
            var clsid = new Guid(host.GetType().GetCustomAttribute<AxHost.ClsidAttribute>().Value);
            Type control = typeof(ActiveXActivation).Assembly.GetTypes().First(type => type.GUID == clsid);
            typeof(AxHost).GetField("instance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(host, Activator.CreateInstance(control));
            typeof(AxHost).GetMethod("AttachInterfaces", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host, null);
        }
    }
}
