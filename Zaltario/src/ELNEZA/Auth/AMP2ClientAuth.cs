/*
 * Authenticates a client to a remote service in two rounds. AttemptAuthenticate sends the user
 * name and a random public value, then acts on the scheme byte the server returns.
 * AuthenticatePhaseTwo derives a secret from the password, proves it to the server and checks the
 * server's proof. It then uses a derived key to decrypt the session keys that follow in the same
 * reply. All hash inputs are built in one reused memory stream, cleared between hashes. After
 * success without a verifier, the derived secret replaces the password, so later calls can pass it
 * back as a verifier.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Zaltario.UBase;

using ELNEZA.Marshalling;

namespace ELNEZA.Auth
{
	internal class AMP2ClientAuth
	{
		/// <summary>
		/// abortAttempt becomes true only when the server offers an AMPAES scheme and
		/// Params.disableAMPSHA1 is set.
		/// </summary>
		internal static bool AttemptAuthenticate(ClientAuth auth, Credentials credentials, bool verifier, AuthPermissions perm, out bool abortAttempt)
		{
			AMP2KeyGroup group = AMP2Shared.Instance.Group;
			abortAttempt = false;

			HugeInteger ri;
			HugeInteger rA;
			// ri is drawn below Q and rA = G^ri mod P; the loop retries until both exceed 1, so
			// neither is trivial.
			do
			{
				ri = HugeInteger.Random(8u) % group.Q;
				rA = group.G.ModPow(ri, group.P);
			}
			while (rA <= 1 || ri <= 1);

			MemoryStream stream = new MemoryStream();
			UBinaryWriter writer = new UBinaryWriter(stream);

			Prefix phase0Prefix = new Prefix(Prefix.Key.Public, Prefix.Op.Phase0);
			writer.Write(phase0Prefix.Value);
			writer.Write((byte)3);
			credentials.user.Write(writer);
			rA.Write(writer);

			// A null reply or an unreadable scheme byte returns false without setting a failure
			// type.
			Stream res = auth.Client.Invoke(auth.Finder, stream, false);
			if (null == res)
			{
				return false;
			}

			UBinaryReader reader = new UBinaryReader(res);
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
					// Without a verifier the stored password is wiped, because this path derives
					// nothing from it.
					if (!verifier)
					{
						credentials.password.Clear();
					}
					break;

				case Scheme.AMPAES:
				case Scheme.AMPAESReadClear:
					BaseAuth.Monitor.WriteLine("AMP server detected: abandon AMP2 attempt");
					if (Params.disableAMPSHA1)
					{
						System.Diagnostics.Trace.WriteLine(string.Format(
							"warning: Server {0} only supports AMP(SHA1) authentication, but this is disabled",
							auth.ServiceName ?? "unknown"));
						abortAttempt = true;
						// Blocks the calling thread for five seconds before returning false.
						System.Threading.Thread.Sleep(5000);
					}
					return false;

				case Scheme.AMP2AES:
				case Scheme.AMP2AESReadClear:
					if (!AuthenticatePhaseTwo(auth, reader, credentials, verifier, ri, rA))
					{
						return false;
					}
					break;
				default:
					if (BaseAuth.Monitor.Enabled)
					{
						BaseAuth.Monitor.WriteLine("Unknown authentication scheme {0}", (int)scheme);
					}
					return false;
			}
			return true;
		}

		private static bool AuthenticatePhaseTwo(ClientAuth auth, UBinaryReader reader,
			Credentials credentials, bool verifier, HugeInteger x, HugeInteger m)
		{
			AMP2Shared shared = AMP2Shared.Instance;
			AMP2KeyGroup group = shared.Group;

			HugeInteger r1 = HugeInteger.Read(reader);
			if (r1 <= 1)
			{
				return false;
			}
			uint serviceSalt = reader.ReadUInt32();

			MemoryStream stream = new MemoryStream();
			UBinaryWriter writer = new UBinaryWriter(stream);

			ZeroedBinaryString passwordCache = null;
			// w is read back as 8 words from a cached verifier, or hashed from the credentials,
			// the service salt and hash0; 8 words fill the 32-byte cache, so each word is 4 bytes.
			HugeInteger w;
			if (verifier)
			{
				w = new HugeInteger();
				try
				{
					w.ReadWords(new UBinaryReader(new MemoryStream(credentials.password.Data)), 8);
				}
				catch (Exception)
				{
					// Verifier bytes that cannot be read as 8 words count as an authentication
					// failure and drop the cached credentials.
					auth.FailureType = FailureType.Authentication;
					auth.InvalidateCredentialCache();
					return false;
				}
			}
			else
			{
				credentials.Write(writer);
				writer.Write(serviceSalt);
				writer.Write(shared.hash0);

				w = shared.HashToInteger(stream);

				passwordCache = new ZeroedBinaryString(32);
				w.WriteWords(new UBinaryWriter(new MemoryStream(passwordCache.Data, writable: true)), 8);
			}

			stream.Position = 0;
			stream.SetLength(0);

			credentials.user.Write(writer);
			writer.Write(serviceSalt);
			m.Write(writer);
			writer.Write(shared.hash1);

			HugeInteger hashChallenge = shared.HashToInteger(stream);
			// shared2 = (x*hashChallenge + w)^-1 * (x+1) mod Q, and shared1 = r1^shared2 mod P;
			// shared1 feeds the client proof, the expected server proof and the key hash below.
			HugeInteger shared2 = (x * hashChallenge + w).ModInv(group.Q) * (x + 1) % group.Q;
			HugeInteger shared1 = r1.ModPow(shared2, group.P);

			stream.Position = 0;
			stream.SetLength(0);

			credentials.user.Write(writer);
			writer.Write(serviceSalt);
			m.Write(writer);
			r1.Write(writer);
			shared1.Write(writer);
			writer.Write(shared.hash3);

			HugeInteger hashResponseA = shared.HashToInteger(stream);

			stream.Position = 0;
			stream.SetLength(0);

			// The reply to phase 1 starts with the server proof, followed by a 16-byte IV and AES
			// ciphertext.
			Prefix phase1Prefix = new Prefix(Prefix.Key.Public, Prefix.Op.Phase1);
			writer.Write(phase1Prefix.Value);
			r1.Write(writer);
			hashResponseA.Write(writer);

			Stream res = auth.Client.Invoke(auth.Finder, stream, false);
			if (null == res)
			{
				return false;
			}

			reader = new UBinaryReader(res);
			HugeInteger serverProof = HugeInteger.Read(reader);

			stream.Position = 0;
			stream.SetLength(0);

			credentials.user.Write(writer);
			writer.Write(serviceSalt);
			m.Write(writer);
			r1.Write(writer);
			shared1.Write(writer);
			writer.Write(shared.hash4);

			HugeInteger hashResponseB = shared.HashToInteger(stream);

			// A server proof that differs from the hash4-tagged hash is reported as an
			// authentication failure.
			if (!serverProof.Equals(hashResponseB))
			{
				auth.FailureType = FailureType.Authentication;
				auth.InvalidateCredentialCache();
				return false;
			}

			if (BaseAuth.Monitor.Enabled)
			{
				BaseAuth.Monitor.WriteLine("AMP2 Authentication passed, decrypting rest of buffer");
			}

			stream.Position = 0;
			stream.SetLength(0);

			credentials.user.Write(writer);
			writer.Write(serviceSalt);
			m.Write(writer);
			r1.Write(writer);
			shared1.Write(writer);
			writer.Write(shared.hash5);

			HugeInteger shared3 = shared.HashToInteger(stream);
			ZeroedBinaryString encryptionKey = new ZeroedBinaryString(16);
			// 4 words of shared3, at 4 bytes each, make the 16-byte AES key.
			shared3.WriteWords(new UBinaryWriter(new MemoryStream(encryptionKey.Data, writable: true)), 4);

			byte[] iv = new byte[16];
			res.Read(iv, 0, 16);

			ICryptoTransform decryptor = AES.rijndael.CreateDecryptor(encryptionKey.Data, iv);
			CryptoStream cryptoStream = new CryptoStream(res, decryptor, CryptoStreamMode.Read);
			UBinaryReader cryptoReader = new UBinaryReader(cryptoStream);

			auth.Keys = SessionKeys.Read(cryptoReader);

			// Session keys below auth.Desired fail with CannotRead or CannotUpdate; any other
			// desired level leaves the failure type unchanged.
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

			// Only the non-verifier path sets passwordCache, so the password changes only after a
			// fully successful exchange.
			if (null != passwordCache)
			{
				credentials.password = passwordCache;
			}
			return true;
		}
	}
}
