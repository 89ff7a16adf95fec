/*
 * Encrypts and decrypts byte arrays with DES, using a key and IV held per instance. The Key and IV
 * setters copy the caller's bytes into two fixed eight-byte buffers, padding or cutting the input
 * to that length. Encrypt and Decrypt build a new DES provider on each call, push the whole input
 * through a CryptoStream into a MemoryStream, and return the collected bytes. They return null
 * when any step fails. The static overloads wrap one throwaway instance, so those calls share no
 * state. The small internal helpers each forward to one library or instance call.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;

namespace TalleRel.Common
{
    public partial class DESCodex
    {
        /// <summary>
        /// Allocated at eight bytes in the constructor and only overwritten in place afterwards.
        /// The provider therefore always receives a key of the length DES accepts, whatever the
        /// caller passed to Key.
        /// </summary>
        private byte[] desKey;
        /// <summary>
        /// Same fixed eight-byte rule as desKey; DES works on eight-byte blocks, so its IV has that
        /// size.
        /// </summary>
        private byte[] desIV;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DESCodex()
        {
            InitializeInstance(this);
            desKey = new byte[8];
            desIV = new byte[8];
        }

        /// <summary>
        /// The getter returns a copy, so callers can't change the stored key through the returned
        /// array; the setter copies into the existing buffer rather than keeping the caller's
        /// array.
        /// </summary>
        public byte[] Key
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (byte[])CloneArray(this.desKey); }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // This is the count of bytes to copy, capped at eight: a 5-byte value gives 5, a
                // 12-byte value gives 8 (bytes 8–11 are ignored), and null gives 0.
                int num1 = value == null ? 0 : (value.Length >= 8 ? 8 : value.Length);
                int num3;
                for (num3 = 0; num3 < num1; ++num3)
                {
                    desKey[num3] = value[num3];
                }

                // Fills the rest with zeros so no bytes of a previous key survive. For example, a
                // 5-byte value leaves positions 5–7 at zero.
                for (num3 = num1; num3 < 8; ++num3)
                {
                    desKey[num3] = 0;
                }
            }
        }

        public byte[] IV
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (byte[])CloneArray(desIV);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Same copy-and-pad rule as the Key setter: at most eight bytes are taken and the
                // remainder is zeroed.
                int num1 = value == null ? 0 : (value.Length >= 8 ? 8 : value.Length);
                int num2;
                for (num2 = 0; num2 < num1; ++num2)
                {
                    desIV[num2] = value[num2];
                }

                for (num2 = num1; num2 < 8; ++num2)
                {
                    desIV[num2] = 0;
                }
            }
        }

        /// <summary>
        /// Null input returns null before any provider is built; an empty array still yields one
        /// full padded block.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] Encrypt(byte[] data)
        {
            byte[] buffer;
            MemoryStream memoryStream;
            CryptoStream cryptoStream;
            if (data == null)
            {
                return null;
            }

            buffer = null;
            try
            {
                // The provider keeps its default mode and padding, so the output is always a whole
                // number of eight-byte blocks.
                DESCryptoServiceProvider cryptoServiceProvider = new DESCryptoServiceProvider();
                SetAlgorithmKey(cryptoServiceProvider, desKey);
                SetAlgorithmIV(cryptoServiceProvider, desIV);
                memoryStream = new MemoryStream();
                // In write mode, whatever is written into the CryptoStream comes out transformed
                // into memoryStream.
                cryptoStream = new CryptoStream((Stream)memoryStream, (ICryptoTransform)CreateEncryptor2(cryptoServiceProvider), CryptoStreamMode.Write);
                WriteToStream(cryptoStream, data, 0, data.Length);
                // The final, padded block is only emitted here. Without this call ToArray would
                // miss the last block, for example returning 0 bytes instead of 8 for a 5-byte
                // input.
                FlushCryptoStream(cryptoStream);
                // Output length is (n / 8 + 1) * 8 for n input bytes: 5 bytes give 8, and 8 bytes
                // give 16.
                buffer = (byte[])ReadMemoryBytes(memoryStream);
                CloseStream(memoryStream);
            }
            catch
            {
            }

            // Any exception thrown between provider creation and ToArray leaves buffer null, so
            // null here means the operation failed.
            return buffer;
        }

        /// <summary>
        /// Mirrors Encrypt with a decryptor. The ciphertext must come from the same key and IV, and
        /// its length must be a multiple of eight.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] Decrypt(byte[] data)
        {
            byte[] buffer;
            MemoryStream memoryStream;
            CryptoStream cryptoStream;
            if (data == null)
            {
                return null;
            }

            buffer = null;
            try
            {
                DESCryptoServiceProvider cryptoServiceProvider = new DESCryptoServiceProvider();
                SetAlgorithmKey(cryptoServiceProvider, this.desKey);
                SetAlgorithmIV(cryptoServiceProvider, this.desIV);
                memoryStream = new MemoryStream();
                cryptoStream = new CryptoStream((Stream)memoryStream, (ICryptoTransform)CreateDecryptor2(cryptoServiceProvider), CryptoStreamMode.Write);
                WriteToStream(cryptoStream, data, 0, data.Length);
                // Strips the padding on the last block; a wrong key, wrong IV or bad length makes
                // this throw, so the method returns null.
                FlushCryptoStream(cryptoStream);
                buffer = (byte[])ReadMemoryBytes(memoryStream);
                CloseStream(memoryStream);
            }
            catch
            {
            }

            return buffer;
        }

        /// <summary>
        /// Runs key and IV through the instance setters, so they get the same eight-byte
        /// copy-and-pad rule.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
        {
            DESCodex descodex;
            byte[] buffer;
            descodex = new DESCodex();
            SetKey(descodex, key);
            SetIV(descodex, iv);
            buffer = (byte[])EncryptData(descodex, data);
            return buffer;
        }

        /// <summary>
        /// Decrypts only what the static Encrypt produced with the same key and IV bytes after
        /// truncation and padding.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] data)
        {
            DESCodex descodex;
            byte[] buffer;
            descodex = new DESCodex();
            SetKey(descodex, key);
            SetIV(descodex, iv);
            buffer = (byte[])DecryptData(descodex, data);
            return buffer;
        }

        /// <summary>
        /// For a byte array, Clone gives an independent copy of the elements.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CloneArray(object e) => ((System.Array)e).Clone();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAlgorithmKey(object e, object m) =>
            ((System.Security.Cryptography.SymmetricAlgorithm)e).Key = (byte[])m;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAlgorithmIV(object e, object m) =>
            ((System.Security.Cryptography.SymmetricAlgorithm)e).IV = (byte[])m;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateEncryptor2(object e) =>
            ((System.Security.Cryptography.SymmetricAlgorithm)e).CreateEncryptor();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteToStream(object e, object m, int o, int s) =>
            ((System.IO.Stream)e).Write((byte[])m, o, s);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FlushCryptoStream(object e) =>
            ((System.Security.Cryptography.CryptoStream)e).FlushFinalBlock();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadMemoryBytes(object e) => ((System.IO.MemoryStream)e).ToArray();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseStream(object e) => ((System.IO.Stream)e).Close();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateDecryptor2(object e) =>
            ((System.Security.Cryptography.SymmetricAlgorithm)e).CreateDecryptor();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetKey(object e, object m) => ((DESCodex)e).Key = (byte[])m;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetIV(object e, object m) => ((DESCodex)e).IV = (byte[])m;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EncryptData(object e, object m) => ((DESCodex)e).Encrypt((byte[])m);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DecryptData(object e, object m) => ((DESCodex)e).Decrypt((byte[])m);
    }
}
