/*
 * Growable byte buffer modeled on MemoryStream, with a static pool of reusable instances. _length
 * marks how far data has been written and _position is the write cursor; _origin is subtracted
 * from the reported Length, Position and Capacity, but the shown code only ever sets it to 0. The
 * Write overloads and WriteByte extend _length and grow the array through EnsureCapacity,
 * zero-filling a gap when the cursor sits beyond _length. Read, ReadByte and GetBuffer copy from
 * absolute array offsets and do not move the cursor, while Remove compacts the data in place. New
 * takes from the pool and _release clears and returns a stream; Close and Dispose null the array
 * and mark the stream closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace CS.Net
{
    public class CSStream:IDisposable
    {

        /// <summary>
        /// Shared by every caller; the static constructor fills it with ten 512-byte streams.
        /// </summary>
        static Stack<CSStream> pool;
        int instanceID = 0;
        protected byte[] _buffer;
        protected bool _isOpen;
        protected bool _disposing;
        /// <summary>
        /// High-water mark of written bytes; Remove sets it back to the cursor.
        /// </summary>
        protected int _length;
        protected int _origin;
        /// <summary>
        /// Write cursor, kept in absolute array indexes.
        /// </summary>
        protected int _position;     
        /// <summary>
        /// Tracks the array's length; the Capacity setter and SetBuffer update it.
        /// </summary>
        protected int _capacity; 
        public CSStream()
        {
            _capacity = 512;
            _isOpen = true;
            _buffer = new byte[_capacity];
        }
        public CSStream(int capacity)
        {
            _capacity = capacity;
            _isOpen = true;
            _buffer = new byte[_capacity];
        }
        static CSStream()
        {
            pool = new Stack<CSStream>();

            for (int i = 0; i < 10; i++)
            {
                pool.Push(new CSStream());
            }
        }
        public static CSStream New()
        {
            // A pooled stream is returned with whatever capacity it grew to earlier.
            if (pool.Count > 0)
                return pool.Pop();

            return new CSStream();
        }
        public static CSStream New(int capacity)
        {
            if (pool.Count > 0)
            {
                CSStream s = pool.Pop();
                // SetcCpacity only grows. Example: a pooled 512-byte stream asked for 300 stays at
                // 512; asked for 1000, EnsureCapacity gives max(1000, 2*512) = 1024.
                s.SetcCpacity(capacity);
                return s;
            }
            return new CSStream(capacity);
        }
        /// <summary>
        /// Released streams are reset to empty before being pushed. The
        /// pool holds at most 20, and extras are simply left unreferenced.
        /// </summary>
        public static void _release(CSStream self)
        {
            if (pool.Count < 20)
            {
                // The whole array is cleared, not just the written part, so the cost grows with
                // capacity; the array must still exist, so the stream must not have been closed.
                Array.Clear(self._buffer, 0, self._buffer.Length);
                self._length = 0; self._origin = 0; self._position = 0;
                pool.Push(self);
            }
            else
                self = null;
        }
        public virtual int Length
        {
            get
            {
                if (!_isOpen)
                {
                    throw new ObjectDisposedException(null, "ObjectDisposed_StreamClosed");
                }
                // Throws once Close or Dispose has run, as Position and Capacity do.
                return _length - _origin;
            }
        }
        public virtual int Position
        {
            get
            {
                if (!_isOpen)
                {
                    throw new ObjectDisposedException(null, "ObjectDisposed_StreamClosed");
                }
                return _position - _origin;
            }
        }
        public virtual int Capacity
        {
            get
            {
                if (!_isOpen)
                {
                    throw new ObjectDisposedException(null, "ObjectDisposed_StreamClosed");
                }
                return _capacity - _origin;
            }
            set
            {
                // The setter does not check _isOpen or _length; Array.Resize keeps existing bytes
                // up to the new size, and a value of zero or less drops the array.
                if (value != _capacity)
                {
                    if (value > 0)
                    {
                        Array.Resize(ref _buffer, value);
                    }
                    else
                    {
                        _buffer = null;
                    }
                    _capacity = value;
                }
            }
        }
        public virtual byte[] GetBuffer()
        {
            // Returns a new array with the first _position bytes, read from index 0.
            return Read(0, _position);
        }

        public virtual byte[] AllBuffer
        {
            get
            {
                return _buffer;
            }
        }

        /// <summary>
        /// Moves only the cursor; _length stays, so a later write that starts past _length
        /// zero-fills the bytes in between.
        /// </summary>
        public void SetLength(int position)
        {
            _position = position;
        }
        /// <summary>
        /// _length becomes the whole new array and _position is left as it was.
        /// </summary>
        public void SetBuffer(byte[] buffer)
        {
            // _capacity follows the new array's size.
            _buffer = buffer;
            _capacity = _buffer.Length;
            this._length = _buffer.Length;
        }
        public void SetcCpacity(int capacity)
        {
            if (capacity > _capacity)
                EnsureCapacity(capacity);
        }
        /// <summary>
        /// Example with _position = _length = 10: Remove(2, 3) sets the cursor to 7, copies bytes
        /// 5..9 down to 2..6 (7 - 2 = 5 bytes) and sets _length to 7.
        /// </summary>
        public virtual void Remove(int offset, int count)
        {
            // Range checking
            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset", "ArgumentOutOfRange_NeedNonNegNum");
            }
            if (offset >= Length)
            {
                throw new ArgumentOutOfRangeException("offset", "ArgumentOutOfRange_NeedInScope");
            }
            // Remove
            if (offset == 0 && count == Length)
            {
                // Removing everything just resets the cursor and zeroes the old data.
                _position = 0;
                Array.Clear(_buffer, 0, Length);
            }
            else
            {
                _position -= count;
                Buffer.BlockCopy(_buffer, offset + count, _buffer, offset, (_position - offset));
            }
            _length = _position;
        }

        public virtual byte ReadByte(int index)
        {
            if (_buffer == null)
                throw new ArgumentNullException("buffer", "ArgumentNull_Buffer");
            if (index < 0)
                throw new ArgumentOutOfRangeException("offset", "ArgumentOutOfRange_NeedNonNegNum");
            if (index < 0)
                throw new ArgumentOutOfRangeException("count", "ArgumentOutOfRange_NeedNonNegNum");
            // Bounds are checked against the array size, not _length, so bytes past the written
            // data read as whatever the array holds.
            if ((_buffer.Length - index) < 1)
                throw new ArgumentException("Argument_InvalidOffLen");

            return _buffer[index];
        }
        public virtual byte[] Read(int offset, int count)
        {
            // Range checking
            if (_buffer == null)
                throw new ArgumentNullException("buffer", "ArgumentNull_Buffer");
            if (offset < 0)
                throw new ArgumentOutOfRangeException("offset", "ArgumentOutOfRange_NeedNonNegNum");
            if (count < 0)
                throw new ArgumentOutOfRangeException("count", "ArgumentOutOfRange_NeedNonNegNum");
            // As in ReadByte, the limit is the array size, not the written length.
            if ((_buffer.Length - offset) < count)
                throw new ArgumentException("Argument_InvalidOffLen");

            byte[] dst = new byte[count];
            Array.Copy(_buffer, offset, dst, 0, count);
            return dst;
        }
        /// <summary>
        /// Writes at absolute index pos without pulling the cursor back. Example with _position =
        /// _length = 10: pos 4, count 2 gives num 6, so _length and _position stay 10; pos 12,
        /// count 4 gives num 16, so both become 16.
        /// </summary>
        public virtual void Write(byte[] buffer, int pos, int offset, int count)
        {
            if (buffer == null)
                throw new ArgumentNullException("buffer", "ArgumentNull_Buffer");
            if (offset < 0)
                throw new ArgumentOutOfRangeException("offset", "ArgumentOutOfRange_NeedNonNegNum");
            if (count < 0)
                throw new ArgumentOutOfRangeException("count", "ArgumentOutOfRange_NeedNonNegNum");
            if (buffer.Length - offset < count)
                throw new ArgumentException("Argument_InvalidOffLen");

            if (!_isOpen)
            {
                Debug.LogError("Stream not Open");
                return;
            }

            // Check for overflow
            int num = pos + count;
            // A negative sum means pos + count overflowed int.
            if (num < 0)
            {
                throw new IOException("IO.IO_StreamTooLong");
            }
            if (num > _length)
            {
                // Zero-filling depends on the cursor, not on pos, and is skipped when
                // EnsureCapacity has just resized the array.
                bool mustZero = _position > _length;
                if (num > _capacity)
                {
                    bool allocatedNewArray = EnsureCapacity(num);
                    if (allocatedNewArray)
                    {
                        mustZero = false;
                    }
                }
                if (mustZero)
                {
                    Array.Clear(_buffer, _length, num - _length);
                }
                _length = num;
            }
            // Up to 8 bytes from another array are copied in a loop from the last byte to the
            // first; everything else, including copies within the stream's own array, goes through
            // Buffer.BlockCopy.
            if ((count <= 8) && (buffer != _buffer))
            {
                int readAmountOver8 = count;
                while (--readAmountOver8 >= 0)
                {
                    _buffer[pos + readAmountOver8] = buffer[offset + readAmountOver8];
                }
            }
            else
            {
                Buffer.BlockCopy(buffer, offset, _buffer, pos, count);
            }
            // The cursor only moves forward: it becomes the larger of num and its old value.
            _position = (num > _position) ? num : _position;
        }

        public virtual void Write(byte[] buffer, int offset, int count)
        {
            // Range checking
            if (buffer == null)
                throw new ArgumentNullException("buffer", "ArgumentNull_Buffer");
            if (offset < 0)
                throw new ArgumentOutOfRangeException("offset", "ArgumentOutOfRange_NeedNonNegNum");
            if (count < 0)
                throw new ArgumentOutOfRangeException("count", "ArgumentOutOfRange_NeedNonNegNum");
            if ((buffer.Length - offset) < count)
                throw new ArgumentException("Argument_InvalidOffLen");

            // A closed stream ignores the write without logging, unlike the overload that takes
            // pos.
            if (!_isOpen)
                return;

            // Check for overflow
            int num = _position + count;
            if (num < 0)
            {
                throw new IOException("IO.IO_StreamTooLong");
            }
            if (num > _length)
            {
                bool mustZero = _position > _length;
                if (num > _capacity)
                {
                    bool allocatedNewArray = EnsureCapacity(num);
                    if (allocatedNewArray)
                    {
                        mustZero = false;
                    }
                }
                if (mustZero)
                {
                    Array.Clear(_buffer, _length, num - _length);
                }
                _length = num;
            }

            if ((count <= 8) && (buffer != _buffer))
            {
                int byteCount = count;
                while (--byteCount >= 0)
                {
                    _buffer[_position + byteCount] = buffer[offset + byteCount];
                }
            }
            else
            {
                Buffer.BlockCopy(buffer, offset, _buffer, _position, count);
            }
            _position = num;
        }

        public virtual void WriteByte(byte buffer)
        {
            if (!_isOpen)
                return;

            // Check for overflow
            int num = _position + 1;

            // Overflow only happens when _position is int.MaxValue.
            if (num < 0)
            {
                throw new IOException("IO.IO_StreamTooLong");
            }
            if (num > _length)
            {
                bool mustZero = _position > _length;
                if (num > _capacity)
                {
                    bool allocatedNewArray = EnsureCapacity(num);
                    if (allocatedNewArray)
                    {
                        mustZero = false;
                    }
                }
                if (mustZero)
                {
                    Array.Clear(_buffer, _length, num - _length);
                }
                _length = num;
            }

            _buffer[_position] = buffer;
            _position = num;

        }

        /// <summary>
        /// Grows to at least 256 bytes and at least double the old capacity. Example: capacity 512,
        /// need 600 gives 1024; capacity 100, need 120 gives 256. Returns true only when the array
        /// was resized.
        /// </summary>
        private bool EnsureCapacity(int value)
        {
            // Check for overflow
            if (value < 0)
            {
                throw new IOException("IO.IO_StreamTooLong");
            }

            if (value > _capacity)
            {
                int newCapacity = value;
                if (newCapacity < 256)
                    newCapacity = 256;
                if (newCapacity < (_capacity * 2))
                    newCapacity = _capacity * 2;
                Capacity = newCapacity;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called from the finalizer; with disposing true it does the same reset as Close.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            _disposing = disposing;
            try
            {
                if (disposing)
                {
                    _isOpen = false;
                    _buffer = null;
                    _length = 0; _origin = 0; _position = 0;
                }
            }
            finally
            { }
        }

        public void Dispose()
        {
            // Delegates to Close, so the finalizer still runs later and repeats the reset.
            Close();
        }

        public virtual void Close()
        {
            // Afterwards Length, Position and Capacity throw, writes do nothing, and reads throw
            // ArgumentNullException because the array is null.
            _isOpen = false;
            _buffer = null;
            _length = 0; _origin = 0; _position = 0;
        }

        [System.Security.SecuritySafeCritical]
         ~CSStream()
        {
            Dispose(true);
        }

        public override string ToString()
        {
            // The first slot receives instanceID, Position prints the raw _position, and the array
            // prints as its type name; Length and Capacity throw on a closed stream.
            return string.Format("[CSStream: Length={0},Length={1}, Position={2}, Capacity={3} , data={4}]", instanceID, Length, _position, Capacity, _buffer);
        }
    }
}
