/*
 * Comparison kinds selected by the first command-line argument's number.
 */
namespace DorraTia.Enums
{
	public enum CompareType
	{
		NotFound,
		WordDocuments
	}
}
