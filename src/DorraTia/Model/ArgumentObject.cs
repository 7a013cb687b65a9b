/*
 * Declares an internal model class whose only member is a parameterless constructor.
 */
namespace DorraTia.Model
{
	internal class ArgumentObject
	{
		public ArgumentObject()
		{
		}
	}
}
