// Stand-in for Cryptograph.Crypto: AES-256 (GCM) from System.Security.Cryptography, the key derived from the shared secret, Base64 out.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Cryptograph
{
	public class Crypto
	{
		static readonly byte[] salt = Encoding.ASCII.GetBytes("Cryptograph.Crypto");

		static byte[] Key(string sharedSecret)
		{
			return Rfc2898DeriveBytes.Pbkdf2(sharedSecret, salt, 10000, HashAlgorithmName.SHA256, 32);
		}

		public static string EncryptStringAES(string plainText, string sharedSecret)
		{
			byte[] plain = Encoding.UTF8.GetBytes(plainText);
			byte[] output = new byte[12 + 16 + plain.Length];
			RandomNumberGenerator.Fill(output.AsSpan(0, 12));
			using (AesGcm aes = new AesGcm(Key(sharedSecret), 16))
				aes.Encrypt(output.AsSpan(0, 12), plain, output.AsSpan(28), output.AsSpan(12, 16));
			return Convert.ToBase64String(output);
		}

		public static string DecryptStringAES(string cipherText, string sharedSecret)
		{
			byte[] input = Convert.FromBase64String(cipherText);
			byte[] plain = new byte[input.Length - 28];
			using (AesGcm aes = new AesGcm(Key(sharedSecret), 16))
				aes.Decrypt(input.AsSpan(0, 12), input.AsSpan(28), input.AsSpan(12, 16), plain);
			return Encoding.UTF8.GetString(plain);
		}
	}
}
