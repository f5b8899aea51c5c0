/*
 * Bridges a COM object's event connection point to managed sink helpers: the constructor stores
 * the container, Init finds the point for the events interface, and Dispose or the finalizer runs
 * Cleanup to unadvise each helper and release the point.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace FaceDetectionControlLib
{
    internal sealed partial class _DFaceDetectionControlEvents_EventProvider : _DFaceDetectionControlEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the sink helpers whose cookies Cleanup passes to Unadvise.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            // The events interface GUID selects which connection point the container returns.
            Guid eventsInterfaceId = typeof(_DFaceDetectionControlEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public _DFaceDetectionControlEvents_EventProvider(object pUnkCP)
        {
            // The cast throws InvalidCastException when the object does not implement
            // IConnectionPointContainer.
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
            // Skips the finalizer, so Cleanup does not run a second time.
            GC.SuppressFinalize(this);
        }
    }
}
