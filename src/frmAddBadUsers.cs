namespace PRParser
{
	/// <summary>
	/// Adds a user account to look for (frmIniMaint, User Accounts tab) to frmMain.badUsers.
	/// </summary>
	public class frmAddBadUsers : frmAddBadMods2
	{
		public frmAddBadUsers() : base(frmMain.badUsers, "account", "Add a User Account to Look For",
			"Enter the account as DOMAIN\\user:", "example: NT AUTHORITY\\SYSTEM")
		{
		}
	}
}
