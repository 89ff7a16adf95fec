/*
 * Encrypts and decrypts byte arrays with DES using a key and IV each held as eight bytes. The
 * setters copy caller bytes into fixed arrays, and every instance Encrypt or Decrypt builds a
 * fresh provider from them and streams data through a CryptoStream into memory. The static
 * overloads apply any non-null key and IV to a new instance and delegate to it.
 */
using System.Linq;
using System.IO;
using System.Security.Cryptography;

namespace MivoLia.Codes.Common
{
    public class DESCodex
    {
        /// <summary>
        /// Both arrays are allocated at length 8 and overwritten in place by the setters, never
        /// replaced.
        /// </summary>
        private byte[] m_Key;
        private byte[] m_IV;
        public byte[] Key {
            // Returns a copy, so changing the returned array leaves the stored key unchanged.
            get{ return (byte[])m_Key.Clone();}
            set{         
                    // Copies at most eight bytes and zero-fills the rest: a 5-byte value fills
                    // positions 0 to 4 and zeroes 5 to 7, a 12-byte value keeps only its first 8,
                    // and null zeroes all eight.
                    int l = (value!=null)?((value.Length<8)?value.Length:8):0;
                    for(int i = 0; i<l; i++)
                        m_Key[i] = value[i]; 
                    for(int k = l; k<8; k++)
                        m_Key[k] = 0;
                }
        }
        public byte[] IV {
            get { return (byte[])m_IV.Clone(); }
            set {
                int l = (value!=null)?((value.Length<8)?value.Length:8):0;
                for(int i = 0; i<l; i++)
                    m_IV[i] = value[i]; 
                for(int k = l; k<8; k++)
                    m_IV[k] = 0;
            }
        }
        public DESCodex()
        {
            m_Key = new byte[8];
            m_IV = new byte[8];
        }
        public byte[] Encrypt(byte[] data)
        {
            byte[] m = null;
            try
            {
                if(data != null)
                {
                    System.Security.Cryptography.DESCryptoServiceProvider DES = new System.Security.Cryptography.DESCryptoServiceProvider();
                    DES.Key = m_Key;
                    DES.IV = m_IV;
                    MemoryStream ms = new MemoryStream();
                    CryptoStream cs = new CryptoStream(ms,DES.CreateEncryptor(),CryptoStreamMode.Write);
                    cs.Write(data,0,data.Length);
                    // FlushFinalBlock writes the padded last block; without it the output would
                    // lack its final bytes.
                    cs.FlushFinalBlock();
                    m = ms.ToArray();
                    ms.Close();
                }
            }
            catch{
            }
            return m;
        }
        public byte[] Decrypt(byte[] data)
        {
            byte[] m = null;
            try{
                if(data != null)
                {
                    System.Security.Cryptography.DESCryptoServiceProvider DES = new System.Security.Cryptography.DESCryptoServiceProvider();
                    DES.Key = m_Key;
                    DES.IV = m_IV;
                    MemoryStream ms = new MemoryStream();
                    CryptoStream cs = new CryptoStream(ms,DES.CreateDecryptor(),CryptoStreamMode.Write);
                    cs.Write(data,0,data.Length);
                    // A wrong key or IV, or corrupted input, usually fails here on the padding
                    // check, and the empty catch then returns null.
                    cs.FlushFinalBlock();
                    m = ms.ToArray();
                    ms.Close();
                }
            }
            catch{
            }
            return m;
        }
        public static byte[] Encrypt(byte[] key,byte[] iv,byte[] data)
        {
            DESCodex c = new DESCodex();
            byte[] e = null;
            if(key!=null)
                c.Key = key;
            if(iv!=null)
                c.IV = iv;
            if(data!=null)
                e = c.Encrypt(data);
            return e;
        }
        public static byte[] Decrypt(byte[] key,byte[] iv,byte[] data)
        {
            DESCodex c = new DESCodex();
            byte[] e = null;
            if(key!=null)
                c.Key = key;
            if(iv!=null)
                c.IV = iv;
            if(data!=null)
                e = c.Decrypt(data);
            return e;
        }
    }
    
}
