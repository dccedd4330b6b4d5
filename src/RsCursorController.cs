/// <summary>
/// Whether the on-screen cursor is grabbing, which GultiControl treats like a held mouse button.
/// </summary>
public static class RsCursorController
{
	public static bool isGrabbing;
}
