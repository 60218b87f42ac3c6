/*
 * Authenticates a client to a remote service in two rounds using LargeInteger arithmetic.
 * AttemptAuthenticate sends the user name and a random public value, then acts on the scheme byte
 * in the reply. AuthenticateAESAMP derives a secret from the password and sends a client proof. It
 * then checks the server's proof and decrypts the session keys that follow. Unlike the AMP2 code,
 * its successive hashes are taken from one stream that is not cleared between them.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Zaltario.UBase;
using ELNEZA.Marshalling;

namespace ELNEZA.Auth
{
	internal class AMPClientAuth
	{
		/// <summary>
		/// Returns true for an unsecured server or a completed exchange. It returns false for a
		/// null reply, an unreadable scheme byte or an unknown scheme.
		/// </summary>
		internal static bool AttemptAuthenticate(ClientAuth auth, Credentials credentials, bool verifier, AuthPermissions perm)
		{
			AMPShared shared = AMPShared.Instance;
			LargeInteger ri;
			LargeInteger rA;
			// ri is not reduced mod Q here; the loop retries until both ri and G^ri mod P have
			// more than one bit.
			do
			{
				ri = LargeInteger.Random(4u);
				rA = shared.G.ModPow(ri, shared.P);
			}
			while (rA.GetBits() <= 1u || ri.GetBits() <= 1u);
			MemoryStream stream = new MemoryStream();
			UBinaryWriter writer = new UBinaryWriter(stream);
			Prefix prefix = new Prefix(Prefix.Key.Public, Prefix.Op.Phase0);
			writer.Write(prefix.Value);
			credentials.user.Write(writer);
			rA.Write(writer);
			Stream response = auth.Client.Invoke(auth.Finder, stream, decrypt: false);
			if (response == null)
			{
				return false;
			}
			UBinaryReader reader = new UBinaryReader(response);
			Scheme scheme;
			try
			{
				scheme = (Scheme)reader.ReadByte();
			}
			catch (IOException)
			{
				return false;
			}
			switch (scheme)
			{
			case Scheme.Unsecured:
				auth.Keys.Scheme = SessionKeyType.None;
				auth.Keys.Permissions = AuthPermissions.Update;
				// Without a verifier the password is wiped, and the credentials are handed back to
				// auth.
				if (!verifier)
				{
					credentials.password.Clear();
					auth.SetCredentials(credentials);
				}
				break;
			case Scheme.AMPAES:
			case Scheme.AMPAESReadClear:
				if (!AuthenticateAESAMP(auth, reader, credentials, verifier, ri, rA))
				{
					return false;
				}
				break;
			default:
				if (BaseAuth.Monitor.Enabled)
				{
					BaseAuth.Monitor.WriteLine("Unknown authentication scheme {0}", new object[1]
					{
						(int)scheme
					});
				}
				return false;
			}
			return true;
		}

		private static bool AuthenticateAESAMP(ClientAuth auth, UBinaryReader reader, Credentials credentials, bool verifier, LargeInteger x, LargeInteger m)
		{
			LargeInteger t = LargeInteger.Read(reader);
			if (t.GetBits() <= 1u)
			{
				return false;
			}
			uint serviceSalt = reader.ReadUInt32();
			MemoryStream stream = new MemoryStream();
			UBinaryWriter writer = new UBinaryWriter(stream);
			AMPShared shared = AMPShared.Instance;
			ZeroedBinaryString passwordCache = null;
			LargeInteger w;
			// w comes from 5 words of a cached verifier or from hashing the credentials with the
			// service salt; 5 words fill the 20-byte cache, so each word is 4 bytes.
			if (verifier)
			{
				w = new LargeInteger();
				try
				{
					w.ReadWords(new UBinaryReader(new MemoryStream(credentials.password.Data)), 5);
				}
				catch (Exception)
				{
					auth.FailureType = FailureType.Authentication;
					auth.InvalidateCredentialCache();
					return false;
				}
			}
			else
			{
				credentials.Write(writer);
				writer.Write(serviceSalt);
				w = shared.HashToLargeInteger(stream);
				passwordCache = new ZeroedBinaryString(20);
				w.WriteWords(new UBinaryWriter(new MemoryStream(passwordCache.Data, writable: true)), 5);
			}
			// From here each hash follows more data appended without clearing: user and m give
			// hashUser, then t, t^rS, G^w mod P and the integer 1 precede hashServer, clientProof,
			// serverProof and sessionHash.
			stream.Position = 0L;
			stream.SetLength(0L);
			credentials.user.Write(writer);
			m.Write(writer);
			LargeInteger hashUser = shared.HashToLargeInteger(stream);
			t.Write(writer);
			LargeInteger hashServer = shared.HashToLargeInteger(stream);
			LargeInteger rS = (x * hashUser + w).ModInv(shared.Q) * (x + hashServer) % shared.Q;
			t.ModPow(rS, shared.P).Write(writer);
			LargeInteger clientProof = shared.HashToLargeInteger(stream);
			// A client proof or session hash with at most one bit returns false before anything is
			// sent.
			if (clientProof.GetBits() <= 1u)
			{
				return false;
			}
			shared.G.ModPow(w, shared.P).Write(writer);
			LargeInteger serverProof = shared.HashToLargeInteger(stream);
			writer.Write(1);
			LargeInteger sessionHash = shared.HashToLargeInteger(stream);
			if (sessionHash.GetBits() <= 1u)
			{
				return false;
			}
			stream.Position = 0L;
			stream.SetLength(0L);
			Prefix prefix = new Prefix(Prefix.Key.Public, Prefix.Op.Phase1);
			writer.Write(prefix.Value);
			t.Write(writer);
			clientProof.Write(writer);
			Stream response = auth.Client.Invoke(auth.Finder, stream, decrypt: false);
			if (response == null)
			{
				return false;
			}
			reader = new UBinaryReader(response);
			// The reply must begin with the expected serverProof; otherwise the cached credentials
			// are dropped as an authentication failure.
			if (!LargeInteger.Read(reader).Equals(serverProof))
			{
				auth.FailureType = FailureType.Authentication;
				auth.InvalidateCredentialCache();
				return false;
			}
			if (BaseAuth.Monitor.Enabled)
			{
				BaseAuth.Monitor.WriteLine("AMP Authentication passed, decrypting rest of buffer");
			}
			ZeroedBinaryString encryptionKey = new ZeroedBinaryString(16);
			// sessionHash supplies 4 words for the 16-byte AES key, and the IV is the next 16
			// bytes of the reply.
			sessionHash.WriteWords(new UBinaryWriter(new MemoryStream(encryptionKey.Data, writable: true)), 4);
			byte[] iv = new byte[16];
			response.Read(iv, 0, 16);
			ICryptoTransform decryptor = AES.rijndael.CreateDecryptor(encryptionKey.Data, iv);
			CryptoStream cryptoStream = new CryptoStream(response, decryptor, CryptoStreamMode.Read);
			auth.Keys = SessionKeys.Read(new UBinaryReader(cryptoStream));
			// Too few permissions map to CannotRead or CannotUpdate and clear the cached
			// credentials.
			if (auth.Keys.Permissions < auth.Desired)
			{
				switch (auth.Desired)
				{
				case AuthPermissions.Read:
					auth.FailureType = FailureType.CannotRead;
					break;
				case AuthPermissions.Update:
					auth.FailureType = FailureType.CannotUpdate;
					break;
				}
				auth.InvalidateCredentialCache();
				return false;
			}
			// The derived secret replaces the password only after the permission check passes.
			if (null != passwordCache)
			{
				credentials.password = passwordCache;
			}
			return true;
		}
	}
}
