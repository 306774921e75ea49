namespace PRParser
{
	/// <summary>
	/// Adds a host name to look for (frmIniMaint, Host Names tab) to frmMain.badNames.
	/// </summary>
	public class frmAddBadHosts : frmAddBadMods2
	{
		public frmAddBadHosts() : base(frmMain.badNames, "host name", "Add a Host Name to Look For",
			"Enter the host name to look for:", "example: host.example.com")
		{
		}
	}
}
