/*
 * Wires the provider to the stub component with three subscriptions and starts a 50 ms periodic
 * timer. It then checks that the first handler gets a tick carrying 50, and that after it
 * unsubscribes only the second handler keeps receiving ticks.
 */
using System.Collections.Concurrent;
using Xunit;

namespace TimerMM
{
    public class EventProviderTests
    {
        [Fact]
        public void HandlerGetsTicksUntilItUnsubscribes()
        {
            CTimerMM component = new CTimerMM();
            __CTimerMM_EventProvider provider = new __CTimerMM_EventProvider(component);
            BlockingCollection<int> first = new(), second = new();
            __CTimerMM_TimerEventHandler handler = first.Add;
            provider.Timer += null;
            provider.Timer += handler;
            provider.Timer += second.Add;
            component.Start(50, EEventTypes.etPeriodic);

            Assert.True(first.TryTake(out int milliseconds, 5000));
            Assert.Equal(50, milliseconds);

            provider.Timer -= handler;
            // Empties both queues of ticks delivered before the removal, so the checks below see
            // only ticks raised afterward.
            while (first.TryTake(out _) | second.TryTake(out _))
            {
            }

            Assert.True(second.TryTake(out _, 5000));
            Assert.Empty(first);
        }
    }
}
