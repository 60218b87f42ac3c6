using TalreLio.System.Collections.Generic;
using TalreLio.Zaltario.UBase;
using TalreLio.Zaltario.UPerm.Config;
using TalreLio.Zaltario.UPerm;
//---------------------------------------------------------------------------------------------------------
namespace Zaltario.UPerm {
	// Authentication mode
	// UPerm::AuthMode
	public enum AuthMode {AUTH_MODE_NONE = 0, AUTH_MODE_FULL = 1, AUTH_MODE_READ_CLEAR = 2};

	// Permission scheme
	// UPerm::Permission
	public enum Permission {PERM_NOACCESS = 0, PERM_READ = 1, PERM_UPDATE = 2};
}

namespace Zaltario.UPerm.Config {
	// Operation
	// UPerm::Config::Operation
	public enum Operation {SET_USER_PROPERTIES = 0, REMOVE_USER = 1, SET_USER_AUTH_DATA = 2, REMOVE_USER_AUTH_DATA = 3, SET_GROUP_PROPERTIES = 4, REMOVE_GROUP = 5, ASSERT_GROUP_IMPLIES_GROUP = 6, RETRACT_GROUP_IMPLIES_GROUP = 7, ASSERT_USER_GROUP_CELL = 8, RETRACT_USER_GROUP_CELL = 9, ASSERT_SCHEMA_PERMISSION = 10, RETRACT_SCHEMA_PERMISSION = 11, SET_SCHEMA_AUTH_MODE = 12, UNSET_SCHEMA_AUTH_MODE = 13};
}
