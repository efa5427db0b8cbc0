/*
 * A RestBase subclass bound to a FacebookSession that adds two internal settable properties and no
 * calls of its own.
 */
using OBLARIA.App_Code;

namespace OBLARIA.Facebook
{
    public class Permissions : RestBase
    {
        #region internal properties
        internal bool IsPermissionsModeActive { get; set; }
        internal string CallAsApiKey { get; set; }
        #endregion

        public Permissions(FacebookSession session)
            : base(session)
        {
        }
    }
}
