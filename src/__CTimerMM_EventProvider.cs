/*
 * Exposes a COM component's timer callbacks as a .NET event. The constructor asks the source for
 * the connection point keyed by the __CTimerMM interface GUID. Each add wraps the delegate in a
 * sink helper, advises it, and keeps the helper with its cookie. Each remove looks up that helper
 * to unadvise the cookie.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace TimerMM
{
    public sealed class __CTimerMM_EventProvider
    {
        private readonly List<__CTimerMM_SinkHelper> m_aEventSinkHelpers = new();

        private IConnectionPoint m_ConnectionPoint;

        public __CTimerMM_EventProvider(object source)
        {
            System.Guid riid = typeof(__CTimerMM).GUID;
            ((IConnectionPointContainer)source).FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
        }

        public event __CTimerMM_TimerEventHandler Timer
        {
            add
            {
                __CTimerMM_SinkHelper helper = new __CTimerMM_SinkHelper();
                helper.m_TimerDelegate = value;
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                this.m_aEventSinkHelpers.Add(helper);
            }

            remove
            {
                // Find returns the first helper whose delegate equals the value, so a handler
                // added twice needs two removals to fully detach.
                __CTimerMM_SinkHelper helper = this.m_aEventSinkHelpers.Find(sinkHelper => sinkHelper.m_TimerDelegate == value);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                this.m_aEventSinkHelpers.Remove(helper);
            }
        }
    }
}
