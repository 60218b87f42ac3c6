using TalreLio.Zaltario.UPerm;
//---------------------------------------------------------------------------------------------------------
namespace Zaltario.UPerm
{
	// Encryption scheme
	// UPerm::Scheme
	public enum Scheme {SCHEME_NONE = 0, SCHEME_AMP_AES = 1, SCHEME_AMP_AES_READ_CLEAR = 2, SCHEME_AMP2_AES = 3, SCHEME_AMP2_AES_READ_CLEAR = 4};
}
