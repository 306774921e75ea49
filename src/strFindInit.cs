namespace PRParser
{
	/// <summary>
	/// Modeless find dialog of the service initialization log window (frmInitLog, context menu
	/// Find...). Each Find Next lets the owner select the next occurrence.
	/// </summary>
	public class strFindInit : strFind
	{
		protected override void FindNext(string text)
		{
			((frmInitLog)Owner).searchData(text);
		}
	}
}
