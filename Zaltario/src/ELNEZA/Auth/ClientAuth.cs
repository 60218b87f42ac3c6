using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Zaltario.UBase;

namespace ELNEZA.Auth
{
	/// <summary>
	/// The connection an authentication exchange runs over: one request, its reply or null.
	/// </summary>
	internal interface IAuthTransport
	{
		Stream Invoke(object finder, MemoryStream request, bool decrypt);
	}

	/// <summary>
	/// A client's login to one service: tries the AMP2 exchange and falls back to AMP, as the
	/// current user, keeping the session keys and the credentials (or verifier) that passed.
	/// </summary>
	internal class ClientAuth
	{
		internal readonly IAuthTransport Client;
		internal readonly object Finder;
		internal readonly string ServiceName;
		internal AuthPermissions Desired;
		internal SessionKeys Keys = new SessionKeys();
		internal FailureType FailureType { get; set; }

		Credentials cache;

		internal ClientAuth(IAuthTransport client, string serviceName)
		{
			Client = client;
			Finder = serviceName;
			ServiceName = serviceName;
		}

		internal void InvalidateCredentialCache() { cache = null; }

		internal void SetCredentials(Credentials credentials) { cache = credentials; }

		/// Runs the exchange for the desired permission; the user it passed as, or null.
		internal ZeroedBinaryString Authenticate(AuthPermissions desired)
		{
			Desired = desired;
			FailureType = FailureType.None;
			bool verifier = cache != null;
			Credentials credentials = cache ?? new Credentials(Text(WindowsUserDetails.User), new ZeroedBinaryString());
			bool abortAttempt = false;
			if (Attempt(() => { bool passed = AMP2ClientAuth.AttemptAuthenticate(this, credentials, verifier, desired, out bool abort); abortAttempt = abort; return passed; })
				|| (!abortAttempt && Attempt(() => AMPClientAuth.AttemptAuthenticate(this, credentials, verifier, desired))))
			{
				cache = credentials;
				return credentials.user;
			}
			return null;
		}

		/// A reply that cannot be read fails the attempt.
		static bool Attempt(Func<bool> attempt)
		{
			try
			{
				return attempt();
			}
			catch (Exception e) when (e is IOException || e is CryptographicException)
			{
				return false;
			}
		}

		static ZeroedBinaryString Text(string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			ZeroedBinaryString s = new ZeroedBinaryString(bytes.Length);
			bytes.CopyTo(s.Data, 0);
			return s;
		}
	}
}
