/*
 * Encrypts and decrypts strings with Rijndael, using 256-bit keys and 256-bit blocks, and passes
 * the ciphertext as Base64 text. Both directions build the same 32-byte value from m_Key through
 * GetLegalKey and use it as both key and IV. A string encrypted by one instance therefore decrypts
 * only with an instance built from the same key string. Plaintext goes through the system default
 * encoding in both directions.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace MireTia
{
    /// <summary>
    /// SK加密解密对象  
    /// </summary>
    sealed internal class SKCrypto
    {
        /// <summary>
        /// 随机密钥  
        /// </summary>
        const String c_RandomKey = "RANDOM_KEY_PLACEHOLDER_RANDOM_KEY_PLACEHOLDER_0000";

        /// <summary>
        /// 实现Rijndael加密  
        /// </summary>
        private RijndaelManaged m_Rijndael = new RijndaelManaged();

        /// <summary>
        /// 初始化一个密钥
        /// </summary>
        String m_Key = "KEY_PLACEHOLDER";

        public SKCrypto(String Key)
        {
            m_Key = Key;
            // A 256-bit key and a 256-bit block each take 32 bytes, which is the length
            // GetLegalKey returns for both Key and IV.
            m_Rijndael.KeySize = 256;
            m_Rijndael.BlockSize = 256;
        }

        public SKCrypto()
        {
            m_Rijndael.KeySize = 256;
            m_Rijndael.BlockSize = 256;
        }

        /// <summary>
        /// 计算出一个合法长度的key  
        /// </summary>
        private Byte[] GetLegalKey()
        {
            String sTemp = m_Key;
            // The key is padded or cut to exactly 32 characters; for example, a 3-character key
            // gets the first 29 characters of c_RandomKey appended. ASCII then gives one byte per
            // character, so the result is 32 bytes.
            if (sTemp.Length < 32)
            {
                //从自定义的随机密钥中补充  
                sTemp += c_RandomKey.Substring(0, 32 - sTemp.Length);
            }
            else if (sTemp.Length > 32)
            {
                //超过部分去掉  
                sTemp = sTemp.Substring(0, 32);
            }

            return Encoding.ASCII.GetBytes(sTemp);
        }

        /// <summary>
        /// 加密　　
        /// </summary>
        public String Encrypting(String Source)
        {
            Byte[] ToEncrypt = Encoding.Default.GetBytes(Source);

            //创建保存加密数据的地方  
            MemoryStream Memory_Stream = new MemoryStream();

            //计算出key  
            Byte[] sKey = GetLegalKey();
            m_Rijndael.Key = sKey;
            m_Rijndael.IV = sKey;
            ICryptoTransform Encryptor = m_Rijndael.CreateEncryptor();

            CryptoStream Crypto_stream = new CryptoStream(Memory_Stream, Encryptor, CryptoStreamMode.Write);
            Crypto_stream.Write(ToEncrypt, 0, ToEncrypt.Length);
            // This writes the padded final block, so ToArray must come after it or the last block
            // is missing.
            Crypto_stream.FlushFinalBlock();
            Byte[] ret = Memory_Stream.ToArray();

            Crypto_stream.Clear();
            Crypto_stream.Close();

            return Convert.ToBase64String(ret, 0, ret.Length);  //用base64进行编码  
        }

        /// <summary>
        /// 解密  
        /// </summary>
        public String Decrypting(String Source)
        {
            //base64编码定义了一种用64个字符来表示任意二进制数据的方法  

            Byte[] ToDecrypt = Convert.FromBase64String(Source);

            System.IO.MemoryStream ms = new System.IO.MemoryStream(ToDecrypt);

            //计算出key  
            Byte[] sKey = GetLegalKey();
            m_Rijndael.Key = sKey;
            m_Rijndael.IV = sKey;
            ICryptoTransform Decryptor = m_Rijndael.CreateDecryptor();

            CryptoStream Crypto_stream = new CryptoStream(ms, Decryptor, CryptoStreamMode.Read);
            // The plaintext is never longer than the ciphertext, so this buffer can hold it.
            // Unused trailing bytes stay zero, and TrimEnd removes them below.
            Byte[] temp = new Byte[ToDecrypt.Length];

            Crypto_stream.Read(temp, 0, temp.Length);

            Crypto_stream.Clear();
            Crypto_stream.Close();

            String sResult = Encoding.Default.GetString(temp);

            return sResult.TrimEnd('\0');
        }
    }
}
