using System.Security.Cryptography;

namespace ELNEZA.Auth
{
	/// <summary>What the authentication code shares: its monitor channel.</summary>
	internal static class BaseAuth
	{
		internal static readonly Zaltario.UBase.Monitor Monitor = new Zaltario.UBase.Monitor();
	}

	/// <summary>Authentication settings.</summary>
	internal static class Params
	{
		/// Refuse servers that offer only the SHA-1 based AMP exchange.
		internal static bool disableAMPSHA1 = false;
	}

	/// <summary>The cipher of the session keys.</summary>
	internal static class AES
	{
		internal static readonly SymmetricAlgorithm rijndael = Aes.Create();
	}
}
