/*
 * Wraps a CSStream as a reusable byte buffer for RPC data. The SendNext overloads append values,
 * and the Receive methods read them back starting at the public position cursor. The static New
 * and Release pair recycles instances through a small queue. Values must be read in the same order
 * and with the same types they were written, because the bytes carry no marker between values.
 * Each Receive call advances position by the bytes it consumes, and SetLength clears both the
 * buffer and the cursor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CS.Net;

/// <summary>
/// 专用于接收rpc的类
/// </summary>
namespace Combat.Controller {
    public class CombatStream {


		public int position;
		CSStream _stream = new CSStream();
		
        public CombatStream() { }

        private static Queue<CombatStream> q = new Queue<CombatStream>();
        
		public static CombatStream New()
		{
			if(q.Count > 0) return q.Dequeue();
			return new CombatStream();
		}
		
		/// <summary>
		/// Keeps at most ten idle instances; once ten are queued, further releases are not kept.
		/// Releasing the same instance twice queues it twice, so two later New calls would hand out
		/// the same object.
		/// </summary>
		public static void Release(CombatStream cms)
		{
			if(q.Count < 10){
				cms.SetLength();
				q.Enqueue(cms);
			}
		}
        
        public CSStream Stream {
            get { return _stream; }
        }
        
        public void SetLength()
        {
            _stream.SetLength(0);
            position = 0;
        }

        public byte[] GetBuffer()
        {
            return _stream.GetBuffer();
        }

        public void SendNext(Vector3 vo)
        {
            byte[] bt = PhotonResolve.Serialize(vo);
            _stream.Write(bt, 0, bt.Length);
        }

        public void SendNext(byte val)
        {
            _stream.WriteByte(val);
        }

        public void SendNext(int val)
        {
            byte[] bt = PhotonResolve.Serialize(val);
            _stream.Write(bt, 0, bt.Length);
        }

        public void SendNext(byte[] val)
        {
            _stream.Write(val, 0, val.Length);
        }

        public void SendNext(float val)
        {
            byte[] bt = PhotonResolve.Serialize(val);
            _stream.Write(bt, 0, bt.Length);
        }
        
		public Vector3 ReceiveVector3()
		{
            return PhotonResolve.DeserializeVector3(_stream, ref position);
		}
		
        public ushort ReceiveUShort()
        {
            // The cursor moves first and the read uses position - 2. For example, position 4
            // becomes 6, and bytes 4 and 5 are decoded by BitConverter in the platform's byte
            // order.
            position += 2;
            return System.BitConverter.ToUInt16(_stream.AllBuffer, position - 2);
        }

		public int ReceiveInt()
		{
            return PhotonResolve.DeserializeInt(_stream, ref position);
		}

		public float ReceiveFloat()
		{
			return PhotonResolve.DeserializeFloat(_stream, ref position);
		}

		public byte ReceiveByte()
		{
			position ++ ;
			return _stream.ReadByte(position - 1);
		}

        public byte[] ReceiveBytes(int count)
        {
            position += count;
            return _stream.Read(position - count, count);
        }
		
    }
}
