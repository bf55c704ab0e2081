/*
 * Fixed-size circular buffer whose write and read cursors wrap to zero at the array end. Enqueue
 * and Dequeue move the cursors. Read and ReadFromWriteCursor peek at slots relative to either
 * cursor without moving them. Dequeue leaves the value in its slot, so the array keeps past writes
 * that the offset reads can still reach.
 */
using System;

namespace BpmMeasure.Helpers
{
    class RingBuffer<T>
    {
        public T[] Buffer { get; private set; }
        public uint WriteCursor
        {
            get => _WriteCursor;
            private set
            {
                _WriteCursor = value;
                if (_WriteCursor >= this.Buffer.Length)
                    _WriteCursor = 0;
            }
        }
        public uint ReadCursor
        {
            get => _ReadCursor;
            private set
            {
                _ReadCursor = value;
                if (_ReadCursor >= this.Buffer.Length) _ReadCursor = 0;
            }
        }

        public RingBuffer(int length)
        {
            this.Buffer = new T[length];
        }
        public void Enqueue(T value)
        {
            if (!this.CanEnqueue)
                throw new InvalidOperationException();
            this.Buffer[this.WriteCursor] = value;
            this.WriteCursor++;
        }
        public T Dequeue()
        {
            if (!this.CanDequeue)
                throw new InvalidOperationException();
            var value = this.Buffer[this.ReadCursor];
            this.ReadCursor++;
            return value;
        }
        public bool CanEnqueue
        {
            get
            {
                // One slot stays empty so that full differs from empty (equal cursors). Full means
                // write is just behind read, including write at the last index with read at 0, so
                // capacity is length minus one.
                return !(this.WriteCursor + 1 == this.ReadCursor
                  || (this.ReadCursor == 0 && this.WriteCursor == this.Buffer.Length - 1));
            }
        }
        public bool CanDequeue
        {
            get
            {
                return !(this.WriteCursor == this.ReadCursor);
            }
        }
        public T Read(uint offset)
        {
            uint index = this.ReadCursor + offset;
            while (index >= this.Buffer.Length)
                index -= (uint)this.Buffer.Length;
            return Buffer[index];
        }
        public T ReadFromWriteCursor(int offset)
        {
            // The offset counts back from the next write slot: with WriteCursor 0 and length 32,
            // offset -1 gives -1, wrapped to 31, the newest value.
            int index = (int)this.WriteCursor + offset;
            while (index < 0) index += this.Buffer.Length;
            index = index % this.Buffer.Length;
            return Buffer[index];
        }
        public void Reset(T value)
        {
            for (int i = 0; i < Buffer.Length; i++)
            {
                Buffer[i] = value;
                ReadCursor = WriteCursor = 0;
            }
        }
        private uint _WriteCursor;
        private uint _ReadCursor;
    }
}
