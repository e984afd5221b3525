namespace EvviLin.Models
{
    /// <summary>
    /// One role of a user.
    /// </summary>
    public class USERROLE
    {
        public int USERID { get; set; }
        public int ROLEID { get; set; }
    }
}
