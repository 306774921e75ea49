namespace PRParser
{
	/// <summary>
	/// Created by frmDetails' Find menu handler with the details window as its parent.
	/// </summary>
	public class strFindDetail
	{
		public frmDetails parentForm;
	}
}
