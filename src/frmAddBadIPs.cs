namespace PRParser
{
	/// <summary>
	/// Adds an IP address to look for (frmIniMaint, IP Addresses tab) to frmMain.badIPs. The
	/// criteria match addresses that start with the entry, so a leading part is accepted too.
	/// </summary>
	public class frmAddBadIPs : frmAddBadMods2
	{
		public frmAddBadIPs() : base(frmMain.badIPs, "IP address", "Add an IP Address to Look For",
			"Enter the IP address, or its leading part, to look for:", "example: 10.1.2.3 or 10.1.")
		{
		}
	}
}
