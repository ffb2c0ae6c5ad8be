using System;
using System.Security.Cryptography;

namespace Galrilin.Phoenix.Core.Objects.Locking
{
	/// <summary>
	/// Salted password hashes (PBKDF2), kept as Base64 text.
	/// </summary>
	public static class Hash
	{
		private const int DefaultSaltSize = 16;
		private const int HashSize = 32;

		/// <summary>
		/// Returns a random salt of the given size; 0 or less gives the default size.
		/// </summary>
		public static byte[] CreateSalt(int size)
		{
			byte[] salt = new byte[size > 0 ? size : DefaultSaltSize];
			using (var random = new RNGCryptoServiceProvider())
			{
				random.GetBytes(salt);
			}
			return salt;
		}

		/// <summary>
		/// Hashes the password with the Base64 salt over the given number of iterations.
		/// </summary>
		public static string CreateHash(string password, string salt, int iterations)
		{
			using (var pbkdf2 = new Rfc2898DeriveBytes(password ?? string.Empty, Convert.FromBase64String(salt), iterations))
			{
				return Convert.ToBase64String(pbkdf2.GetBytes(HashSize));
			}
		}

		/// <summary>
		/// Tells whether the password gives the stored hash.
		/// </summary>
		public static bool AreEqual(string password, string hash, string salt, int iterations)
		{
			return string.Equals(CreateHash(password, salt, iterations), hash, StringComparison.Ordinal);
		}

		/// <summary>
		/// Compares the password with a value stored without salt.
		/// </summary>
		public static bool AreEqual(string password, string stored)
		{
			return string.Equals(password, stored, StringComparison.Ordinal);
		}
	}
}
