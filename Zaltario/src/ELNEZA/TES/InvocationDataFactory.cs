using System.Linq;

namespace ELNEZA.TES
{
    public class InvocationDataFactory
    {
        /// <summary>
        /// Create InvocationData from the supplied Client, with the user name
        /// set appropriately.
        /// </summary>
        /// <param name="impl">The client from which to get the user name</param>
        /// <returns></returns>
        public static Zaltario.UBase.InvocationData CreateInvocationData(Client impl)
        {
            // Update permission is required before a record can be built.
            impl.Authenticate(Auth.AuthPermissions.Update);

            Zaltario.UBase.ZeroedBinaryString auth_user = impl.GetAuthenticatedUser();

            Zaltario.UBase.InvocationData invk = new Zaltario.UBase.InvocationData();

            // A null user leaves the record's User unset rather than failing.
            if (auth_user != null)
            {
                invk.User = auth_user.ToString();
            }

            return invk;
        }
    }
}
