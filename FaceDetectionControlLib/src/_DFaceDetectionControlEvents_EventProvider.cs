using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace FaceDetectionControlLib
{
    internal sealed partial class _DFaceDetectionControlEvents_EventProvider : _DFaceDetectionControlEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            Guid tmp = new Guid(0x8B5619DA, 0x5B50, 0x47A3, 0xBB, 0xF4, 0xC3, 0x0F, 0xF2, 0xA7, 0xFF, 0x42);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            m_ConnectionPoint = pCP;
            // The helper list is only created here, so it stays null until Init runs.
            m_aEventSinkHelpers = new ArrayList();
        }

        public _DFaceDetectionControlEvents_EventProvider(object pUnkCP)
        {
            // Throws InvalidCastException if the object has no connection point container.
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        ~_DFaceDetectionControlEvents_EventProvider()
        {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink helper and releases the connection point. Before Init runs both
        /// fields are null and there is nothing to undo.
        /// </summary>
        private void Cleanup()
        {
            if (m_ConnectionPoint == null)
                return;
            foreach (_DFaceDetectionControlEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
            Marshal.ReleaseComObject(m_ConnectionPoint);
        }

        public void Dispose()
        {
            this.Cleanup();
            // Cleanup has already run in the line above, so the finalizer is suppressed to keep it
            // from running a second time.
            GC.SuppressFinalize(this);
        }
    }
}
