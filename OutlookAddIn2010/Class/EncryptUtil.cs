/*
 * Turns strings into AES ciphertext written as uppercase hex, and back, and converts strings to
 * and from Base64 of their UTF-8 bytes. The AES key and IV arrive as hex strings and go through
 * HexStringToByteArray. Encrypt chains these steps using the key and IV from Config: AES, then
 * lowercase hex, then Base64. Decrypt undoes them in reverse order.
 */
using OutlookAddIn2010;
using OutlookAddIn2010.Properties;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;


namespace OutlookAddIn2010.Class
{
    class EncryptUtil
    {

        /// <summary>                     
        /// 加密方法                      
        /// </summary>                    
        /// <param name="input">需要加密的字符串</param>           
        /// <param name="key">密钥 k16int</param>            
        /// <param name="iv">向量  v16int</param>            
        /// <returns>加密后的字符串</returns>               
        public static string EncryptByAES(string input, string key,string iv)
        {
            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                // The parsed key must be 16, 24 or 32 bytes (32, 48 or 64 hex digits), and the IV
                // must be 16 bytes (32 digits); any other length throws when assigned. The
                // provider defaults to CBC mode with PKCS7 padding.
                aes.Key = HexStringToByteArray(key);
                aes.IV = HexStringToByteArray(iv);

                ICryptoTransform cryptoTransform = aes.CreateEncryptor(aes.Key, aes.IV);

                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Write))
                    {
                        // StreamWriter writes UTF-8 without a BOM. Disposing it closes the
                        // CryptoStream, which writes the final padded block, so the MemoryStream
                        // is read only after this block ends. For example, a 5-character ASCII
                        // input pads to 16 bytes, which gives 32 hex characters.
                        using (StreamWriter sw = new StreamWriter(cs))
                        {
                            sw.Write(input);
                        }
                        return ByteArrayToHexString(ms.ToArray());
                    }
                }
            }
        }

        /// <summary>                     
        /// 解密方法                      
        /// </summary>                    
        /// <param name="input">需解密字符串</param>            
        /// <param name="key">密钥</param>            
        /// <returns>解密后的字符串</returns>               
        public static string DecryptByAES(string input, string key,string iv)
        {
            // The input must be the hex form produced by EncryptByAES. A wrong key, a wrong IV or
            // damaged data usually throws a CryptographicException while the final block is read.
            byte[] bytes = HexStringToByteArray(input);

            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                aes.Key = HexStringToByteArray(key);
                aes.IV = HexStringToByteArray(iv);//向量

                ICryptoTransform cryptoTransform = aes.CreateDecryptor(aes.Key, aes.IV);
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    using (CryptoStream cs = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Read))
                    {
                        using (StreamReader sr = new StreamReader(cs))
                        {
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="AStr">需要加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string Base64Encode(string AStr)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(AStr));
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="ABase64">需要解密的Base64字符串</param> 
        /// <returns>解密后的字符串</returns> 
        public static string Base64Decode(string ABase64)
        {
            // Malformed Base64 is logged and turned into an empty string instead of an exception.
            try { 
            return Encoding.UTF8.GetString(Convert.FromBase64String(ABase64));
            }
            catch (Exception e)
            {
                MaLog.Log(e.Message);
                MaLog.Log(e.StackTrace);
                return "";
            }

        }


        /// <summary>
        /// Spaces are removed first, so "0A FF" becomes {10, 255}. Hex digits of either case parse.
        /// An odd number of digits makes the last Substring throw, and a non-hex pair throws a
        /// FormatException.
        /// </summary>
        public static byte[] HexStringToByteArray(String s)
        {
            s = s.Replace(" ", "");
            byte[] buffer = new byte[s.Length / 2];
            for (int i = 0; i < s.Length; i += 2)
                buffer[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);

            return buffer;
        }

        internal static string Decrypt(string pw)
        {
            // Expects the format that Encrypt produces. After Base64 decoding, the lowercase hex
            // is uppercased before it is parsed back to bytes.
            return DecryptByAES(Base64Decode( pw).ToUpper(), Config.Default.AES_KEY, Config.Default.AES_IV);
        }

        internal static string Encrypt(string pw)
        {
            // The uppercase hex is lowercased before Base64 encoding, so the stored value is
            // Base64 of lowercase hex digits.
            return Base64Encode(EncryptByAES(pw, Config.Default.AES_KEY, Config.Default.AES_IV).ToLower());
        }

        /// <summary>
        /// Byte[]转为16进制字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ByteArrayToHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
            {
                // Convert.ToString gives lowercase digits with no leading zero, so the padding
                // turns 10 into "0a". The ToUpper at the end turns that into "0A".
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            }
            return sb.ToString().ToUpper();
        }
    }
}
