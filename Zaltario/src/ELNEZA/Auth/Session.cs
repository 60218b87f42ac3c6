using Zaltario.UBase;
using ELNEZA.Marshalling;

namespace ELNEZA.Auth
{
	/// <summary>Authentication scheme a server answers with, one byte on the wire; numbered as Zaltario.UPerm.Scheme.</summary>
	internal enum Scheme : byte
	{
		Unsecured = 0,
		AMPAES = 1,
		AMPAESReadClear = 2,
		AMP2AES = 3,
		AMP2AESReadClear = 4
	}

	/// <summary>Kind of the keys that protect a session.</summary>
	internal enum SessionKeyType : byte
	{
		None = 0
	}

	/// <summary>Why an authentication attempt failed.</summary>
	internal enum FailureType
	{
		None,
		Authentication,
		CannotRead,
		CannotUpdate
	}

	/// <summary>Keys and permissions of an authenticated session.</summary>
	internal class SessionKeys
	{
		internal SessionKeyType Scheme;
		internal AuthPermissions Permissions;

		internal static SessionKeys Read(UBinaryReader reader)
		{
			SessionKeys keys = new SessionKeys();
			keys.Scheme = (SessionKeyType)reader.ReadByte();
			keys.Permissions = (AuthPermissions)reader.ReadByte();
			return keys;
		}
	}

	/// <summary>First byte of an authentication request: the key it uses and the phase it is.</summary>
	internal struct Prefix
	{
		internal enum Key : byte { Public = 0 }
		internal enum Op : byte { Phase0 = 0, Phase1 = 1 }

		internal readonly byte Value;

		internal Prefix(Key key, Op op) { Value = (byte)(((int)key << 4) | (int)op); }
	}

	/// <summary>A user name and a password, or the verifier cached in its place.</summary>
	internal class Credentials
	{
		internal ZeroedBinaryString user;
		internal ZeroedBinaryString password;

		internal Credentials(ZeroedBinaryString user, ZeroedBinaryString password)
		{
			this.user = user;
			this.password = password;
		}

		internal void Write(UBinaryWriter writer)
		{
			user.Write(writer);
			password.Write(writer);
		}
	}
}
