/*
 * A PopupBase that adds nothing, so ShowPopup can build it by type.
 */
namespace UI.Popups
{
	public class PopupForceUpgrade : PopupBase
	{
	}
}
