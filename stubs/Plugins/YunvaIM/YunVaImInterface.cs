// Stand-in for the Yunva IM voice SDK: YunVaImInterface, the native parser reads and the event queue; no voice service here, so a parser holds nothing.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace YunvaIM
{
    public class YunVaImInterface
    {
        public static Queue<InvokeEventClass> eventQueue = new Queue<InvokeEventClass>();

        public static int parser_get_integer(uint parser, int cmdId, int index)
        {
            return 0;
        }

        public static uint parser_get_uint32(uint parser, int cmdId, int index)
        {
            return 0;
        }

        /// <summary>
        /// Always IntPtr.Zero in this stub, so IntPtrToString yields an empty string; the SDK's
        /// call points at the native parser's string.
        /// </summary>
        public static IntPtr parser_get_string(uint parser, int cmdId, int index)
        {
            return IntPtr.Zero;
        }

        public static string IntPtrToString(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
            {
                return string.Empty;
            }
            int length = 0;
            while (Marshal.ReadByte(ptr, length) != 0)
            {
                length++;
            }
            byte[] bytes = new byte[length];
            Marshal.Copy(ptr, bytes, 0, length);
            return Encoding.UTF8.GetString(bytes);
        }
    }

    public class InvokeEventClass
    {
        public ProtocolEnum eventType;
        public object dataObj;

        public InvokeEventClass(ProtocolEnum eventType, object dataObj)
        {
            this.eventType = eventType;
            this.dataObj = dataObj;
        }
    }
}
