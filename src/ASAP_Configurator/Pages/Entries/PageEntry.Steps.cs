namespace ASAP_Configurator.Pages.Entries;

internal partial class PageEntry
{
	/// <summary>
	/// PageEntry holds no steps, so its step table is empty.
	/// </summary>
	private static void FillStepTable()
	{
		offsets = new nint[0];
	}
}
