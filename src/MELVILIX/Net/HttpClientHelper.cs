/*
 * Delegates for HTTP byte reads, completion with received data, and request string transformation.
 */
using UnityEngine;

namespace MELVILIX.Net
{
    public delegate void OnReceive(int read, ref byte[] data);
    public delegate void HttpComplectedCallback(byte[] data);
    public delegate string RequestEncrypt(string data);
}
