// Stand-in for Microsoft Word's interop assembly: the enum values that the program names.
namespace Microsoft.Office.Interop.Word
{
	public enum WdAlertLevel
	{
		wdAlertsNone
	}

	public enum WdCompareDestination
	{
		wdCompareDestinationOriginal
	}

	public enum WdGranularity
	{
		wdGranularityWordLevel
	}

	public enum WdViewType
	{
		wdPrintView
	}

	public enum WdSaveOptions
	{
		wdDoNotSaveChanges
	}
}
