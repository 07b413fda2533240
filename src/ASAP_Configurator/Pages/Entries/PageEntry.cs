/*
 * Holds one entry's title, value, flags, description and options; the static constructor fills the
 * offsets table once.
 */
using System;
using System.Collections.Generic;

namespace ASAP_Configurator.Pages.Entries;

internal partial class PageEntry
{
	public string Title;

	public int Value;

	public bool IsSelected;

	public string Description;

	public bool IsEnabled;

	public List<string> Options;

	private static nint[] offsets;

	static PageEntry()
	{
		FillStepTable();
	}
}
