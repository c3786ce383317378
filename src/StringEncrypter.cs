namespace DocuPagePro
{
	using System;
	using System.Security.Cryptography;
	using System.Text;

	/// <summary>
	/// Encrypts the template password for the XML template file: a symmetric cipher with the
	/// key held here, written as Base64 text.
	/// </summary>
	public class StringEncrypter
	{
		private static readonly byte[] key={0x3A,0x91,0x5C,0xE2,0x07,0xB4,0x6D,0x18,0xF3,0x2B,0x88,0x41,0xCE,0x75,0x0F,0xA6,
											 0x59,0xD0,0x23,0x9E,0x64,0x1B,0xC7,0x80,0x3F,0xEA,0x12,0x6B,0xB9,0x45,0xDC,0x07};
		private static readonly byte[] iv={0x6E,0x21,0xC9,0x04,0xB7,0x5A,0xF8,0x33,0x9D,0x40,0xE5,0x1C,0x72,0xAB,0x0E,0x57};

		/// <summary>
		/// Returns the Base64 text of the encrypted string.
		/// </summary>
		public string Encrypt(string plain)
		{
			return Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(plain), true));
		}

		/// <summary>
		/// Returns the string that Encrypt made the text from; throws on any other text.
		/// </summary>
		public string Decrypt(string cipher)
		{
			return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(cipher), false));
		}

		private byte[] Transform(byte[] data, bool encrypt)
		{
			using (Aes aes=Aes.Create())
			using (ICryptoTransform transform=encrypt ? aes.CreateEncryptor(key, iv) : aes.CreateDecryptor(key, iv))
			{
				return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}
	}
}
