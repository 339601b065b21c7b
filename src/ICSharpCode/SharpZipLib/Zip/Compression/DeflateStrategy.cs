/*
 * Three deflate strategies with fixed codes: default 0, filtered 1, Huffman-only 2.
 */
namespace ICSharpCode.SharpZipLib.Zip.Compression
{
    public enum DeflateStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }
}
