using System;
using System.IO;

using ICSharpCode.SharpZipLib.Core;

namespace ICSharpCode.SharpZipLib.BZip2 {
	/// <summary>
	/// An example class to demonstrate compression and decompression of BZip2 streams.
	/// </summary>
	public static class BZip2 {
		#region Decompress
		/// <summary>
		/// Decompress the <paramref name="inStream">input</paramref> writing 
		/// uncompressed data to the <paramref name="outStream">output stream</paramref>
		/// </summary>
		/// <param name="inStream">The readable stream containing data to decompress.</param>
		/// <param name="outStream">The output stream to receive the decompressed data.</param>
		/// <param name="isStreamOwner">Both streams are closed on completion if true.</param>
		public static void Decompress(Stream inStream, Stream outStream, bool isStreamOwner) {
			// Both streams are required whatever the ownership flag.
			if (inStream == null || outStream == null) {
				throw new Exception("Null Stream");
			}
			
			try {
				using (BZip2InputStream bzis = new BZip2InputStream(inStream)) {
					// With ownership set, disposing the wrapper also closes inStream.
					bzis.IsStreamOwner = isStreamOwner;
					StreamUtils.Copy(bzis, outStream, new byte[4096]);
				}
			}
			finally {
				// Runs even when decompression fails partway, so an owned output is not left open.
				if (isStreamOwner) {
					// Attempt to close the output stream as well should an exception occur.
					outStream.Close();
				}
			}
		}
		#endregion

		#region Compress
		/// <summary>
		/// Compress the <paramref name="inStream">input stream</paramref> sending 
		/// result data to <paramref name="outStream">output stream</paramref>
		/// </summary>
		/// <param name="inStream">The readable stream to compress.</param>
		/// <param name="outStream">The output stream to receive the compressed data.</param>
		/// <param name="isStreamOwner">Both streams are closed on completion if true.</param>
		/// <param name="level">Block size acts as compression level (1 to 9) with 1 giving
		/// the lowest compression and 9 the highest.</param>
		public static void Compress(Stream inStream, Stream outStream, bool isStreamOwner, int level) {
			if (inStream == null || outStream == null) {
				throw new Exception("Null Stream");
			}

			try {
				// Level is passed through as the block size; see the range given above.
				using (BZip2OutputStream bzos = new BZip2OutputStream(outStream, level)) {
					bzos.IsStreamOwner = isStreamOwner;
					// Disposing the wrapper at the end of using writes the final compressed block
					// before outStream is closed.
					StreamUtils.Copy(inStream, bzos, new byte[4096]);
				}
			}
			finally {
				// Input is closed here because the wrapper owns only the output stream.
				if (isStreamOwner) {
					// Attempt to close the input stream as well should an exception occur.
					inStream.Close();
				}
			}
		}
		#endregion
	}
}
