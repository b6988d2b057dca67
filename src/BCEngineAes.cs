using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using UnityEngine;

/// <summary>
/// AES with PKCS7 padding, wrapped in Base64 text. Output length rounds up to the next 16-byte
/// block: 5 bytes give 16, and 16 bytes give 32, which is 44 Base64 characters.
/// </summary>
public class BCEngineAes
{
    private readonly Encoding encoding;

    private readonly IBlockCipher engine;

    private IBlockCipherPadding padding;

    private PaddedBufferedBlockCipher cipher;

    private string KEY_VALUE = string.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="BCEngineAes"/> class.
    /// </summary>
    public BCEngineAes()
    {
        this.engine = new AesEngine();
        this.encoding = Encoding.UTF8;
        this.padding = new Pkcs7Padding();

        this.KEY_VALUE = "REPLACE_WITH_32_BYTE_SECRET_KEY!";
    }

    /// <summary>
    /// Encrypts the of the specified text.
    /// </summary>
    /// <returns> Encrypted </returns>
    /// <param name="text"> Text. </param>
    /// <param name="key"> Key. </param>
    public string Encrypt(string text, string key)
    {
        key = this.KEY_VALUE;
        var encrypted = this.DoAes(true, this.encoding.GetBytes(text), key);
        return Convert.ToBase64String(encrypted);
    }

    // Se tra ve chuoi empty
    /// <summary>
    /// Decrypts the of the specified text
    /// if invalid return empty.
    /// </summary>
    /// <returns> The decrypt. </returns>
    /// <param name="text"> Text. </param>
    /// <param name="key"> Key. </param>
    public string Decrypt(string text, string key)
    {
        try
        {
            key = this.KEY_VALUE;
            var decrypt = this.DoAes(false, Convert.FromBase64String(text), key);
            return this.encoding.GetString(decrypt, 0, decrypt.Length);
        }
        catch
        {
        }

        // Every failure ends here: bad Base64, wrong padding or a CryptoException. Callers
        // therefore cannot tell a failure from decrypting empty text.
        return string.Empty;
    }

    /// <summary>
    /// Dos the encrypt with aes algorithm.
    /// </summary>
    /// <returns> The aes. </returns>
    /// <param name="process">Info of process.</param>
    /// <param name="inputBytes"> Input bytes. </param>
    /// <param name="secretKey">Secret key.</param>
    private byte[] DoAes(bool process, byte[] inputBytes, string secretKey)
    {
        try
        {
            // A fresh cipher is built on each call, so no buffered bytes from an earlier call
            // remain.
            this.cipher = this.padding != null
                    ? new PaddedBufferedBlockCipher(new EcbBlockCipher(this.engine), this.padding)
                    : new PaddedBufferedBlockCipher(new EcbBlockCipher(this.engine));

            // The key's UTF-8 length must be 16, 24 or 32 bytes; any other length makes Init
            // throw.
            var keyBytes = this.encoding.GetBytes(secretKey);
            this.cipher.Init(process, new KeyParameter(keyBytes));

            return this.cipher.DoFinal(inputBytes);
        }
        catch (CryptoException e)
        {
            Debug.Log(e.Message + e.StackTrace);
            throw;
        }
    }
}
