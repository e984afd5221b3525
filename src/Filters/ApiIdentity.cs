using System.Security.Principal;

namespace EvviLin
{
    /// <summary>
    /// The identity of a request signed in by BasicAuthentication, carrying its Central USER.
    /// </summary>
    public class ApiIdentity : IIdentity
    {
        public ApiIdentity(Models.Central.USER user)
        {
            User = user;
        }

        public Models.Central.USER User { get; private set; }
        public string Name { get { return User.USERNAME; } }
        public string AuthenticationType { get { return "Basic"; } }
        public bool IsAuthenticated { get { return true; } }
    }
}
