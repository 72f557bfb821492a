/*
 * Declares a dispatch-only COM event interface with one Timer call that carries a millisecond
 * count. It also declares an enum for one-shot versus periodic events and a sink class that
 * implements the interface and passes each Timer call to a managed delegate. Callers reach the
 * sink through IDispatch, so the GUIDs and dispatch ID must stay fixed.
 */
namespace TimerMM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("BBB39335-AA2B-11D3-A94A-00A0CC399F93")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CTimerMM
    {
        /// <summary>
        /// IDispatch callers invoke Timer by dispatch ID 1, so changing this number stops their
        /// calls from reaching the method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Timer([System.Runtime.InteropServices.In()] int Milliseconds);
    }

    [System.Runtime.InteropServices.GuidAttribute("BBB39334-AA2B-11D3-A94A-00A0CC399F93")]
    public enum EEventTypes
    {
        etOneShot = 0,
        etPeriodic = 1,
    }

    /// <summary>
    /// Hidden from COM: managed code supplies a handler of this type, and the sink calls it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __CTimerMM_TimerEventHandler([System.Runtime.InteropServices.In()] int Milliseconds);

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class __CTimerMM_SinkHelper : __CTimerMM
    {
        /// <summary>
        /// Stays null until a handler is assigned.
        /// </summary>
        public __CTimerMM_TimerEventHandler m_TimerDelegate;

        public int m_dwCookie;

        public void Timer(int milliseconds)
        {
            // A Timer call that arrives while no handler is set does nothing instead of throwing.
            if (this.m_TimerDelegate != null)
            {
                this.m_TimerDelegate(milliseconds);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink, and each new sink starts with
        /// a zero cookie and no handler.
        /// </summary>
        internal __CTimerMM_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_TimerDelegate = null;
        }
    }
}
