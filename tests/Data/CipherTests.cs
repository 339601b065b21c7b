/*
 * Checks the AES helper on the TEST component. 48 'a' characters fill three equal 16-byte blocks,
 * yet the output must have no two equal blocks, must differ between two encryptions of the same
 * text, and must decrypt back to the text.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Data
{
    public class CipherTests
    {
        [Fact]
        public void AesHelperHidesRepeatedBlocksAndReadsItsOwnText()
        {
            EngineHost.Reset();
            try
            {
                TEST aes = new GameObject("TEST").AddComponent<TEST>();
                string key = "REPLACE_WITH_32_BYTE_AES_KEY_000";
                string text = new string('a', 48);
                string sealedText = aes.encryptionContent(text, key);

                // Three equal 16-byte blocks of text give three different blocks.
                byte[] bytes = Convert.FromBase64String(sealedText);
                // Cuts the decoded bytes into 16-byte chunks; encrypting each block on its own
                // would repeat one chunk three times.
                var blocks = Enumerable.Range(0, bytes.Length / 16).Select(i => Convert.ToBase64String(bytes, i * 16, 16)).ToList();
                Assert.Equal(blocks.Count, blocks.Distinct().Count());
                Assert.NotEqual(sealedText, aes.encryptionContent(text, key));
                Assert.Equal(text, aes.decipheringContent(sealedText, key));
            }
            finally
            {
                EngineHost.Reset();
            }
        }
    }
}
