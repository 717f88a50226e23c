/*
 * Declares an empty public class with no members.
 */
namespace Brivitro.UserContext
{
	public class IBrivitroUserContextMarker
	{

	}
}
