/*
 * Checks a ring buffer of four slots. It holds only three items, and it throws
 * InvalidOperationException when dequeuing while empty or enqueuing while full.
 */
using System;
using BpmMeasure.Helpers;
using Xunit;

namespace BpmMeasure.Tests
{
    public class RingBufferTests
    {
        [Fact]
        public void QueueHoldsOneLessThanItsSlots_AndReadsWrap()
        {
            var buffer = new RingBuffer<int>(4);
            Assert.Throws<InvalidOperationException>(() => buffer.Dequeue());
            buffer.Enqueue(1);
            buffer.Enqueue(2);
            buffer.Enqueue(3);
            Assert.Throws<InvalidOperationException>(() => buffer.Enqueue(4));

            Assert.Equal(1, buffer.Dequeue());
            Assert.Equal(2, buffer.Dequeue());
            buffer.Enqueue(4);
            buffer.Enqueue(5);
            Assert.Throws<InvalidOperationException>(() => buffer.Enqueue(6));

            // Reading from the write cursor, -1 is the newest item (5) and -2 the one before it
            // (4). With four slots, -5 lands where -1 does, so it reads 5 again.
            Assert.Equal(new[] { 5, 4, 5 }, new[] { buffer.ReadFromWriteCursor(-1), buffer.ReadFromWriteCursor(-2), buffer.ReadFromWriteCursor(-5) });
            Assert.Equal(new[] { 3, 4, 5 }, new[] { buffer.Dequeue(), buffer.Dequeue(), buffer.Dequeue() });
        }
    }
}
