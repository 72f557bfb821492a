// Stands in for the TimerMM COM component: there is no COM here.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace TimerMM
{
    public sealed class CTimerMM : IConnectionPointContainer, IConnectionPoint
    {
        private readonly Dictionary<int, __CTimerMM> m_Sinks = new();

        private int m_LastCookie;

        private Timer m_Timer;

        public void Start(int milliseconds, EEventTypes eventType)
        {
            int period = eventType == EEventTypes.etPeriodic ? milliseconds : Timeout.Infinite;
            this.m_Timer = new Timer(state =>
            {
                lock (this.m_Sinks)
                {
                    foreach (__CTimerMM sink in this.m_Sinks.Values)
                    {
                        sink.Timer(milliseconds);
                    }
                }
            }, null, milliseconds, period);
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // An unsupported interface ID gives null here, whereas COM reports
            // CONNECT_E_NOCONNECTION.
            ppCP = riid == typeof(__CTimerMM).GUID ? this : null;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (this.m_Sinks)
            {
                pdwCookie = ++this.m_LastCookie;
                this.m_Sinks.Add(pdwCookie, (__CTimerMM)pUnkSink);
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (this.m_Sinks)
            {
                // An unknown cookie is silently ignored here, whereas COM's Unadvise reports
                // CONNECT_E_NOCONNECTION.
                this.m_Sinks.Remove(dwCookie);
            }
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        public void GetConnectionInterface(out Guid pIID) => throw new NotImplementedException();

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotImplementedException();

        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
    }
}
