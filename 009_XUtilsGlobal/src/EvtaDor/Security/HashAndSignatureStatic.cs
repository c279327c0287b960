/*
 * Computes an HMAC-SHA256 of a text under a string key, returning either raw bytes or an uppercase
 * hex string.
 */
namespace EvtaDor.Security
{
    using System.Security.Cryptography;

    public class HashAndSignatureStatic
    {
        public static byte[] CreateHashHMACSHA256AsBytes(string key, string textIn, System.Text.Encoding encoding = null)
        {
            // A null encoding falls back to UTF-8, which the string variant always uses.
            if (encoding == null)
            {
                encoding = new System.Text.UTF8Encoding();
            }

            using (var engine = new HMACSHA256(encoding.GetBytes(key)))
            {
                return engine.ComputeHash(encoding.GetBytes(textIn));
            }
        }

        public static string CreateHashHMACSHA256AsString(string key, string textIn)
        {
            byte[] values = HashAndSignatureStatic.CreateHashHMACSHA256AsBytes(key, textIn);

            System.Text.StringBuilder hex = new System.Text.StringBuilder();
            // Two uppercase hex digits per byte, so the 32-byte digest becomes 64 characters.
            foreach (byte b in values)
            {
                hex.Append(b.ToString("X2"));
            }

            return hex.ToString();
        }
    }
}
