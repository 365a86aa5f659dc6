/// <summary>
/// Click outcomes; value 3 is 1 plus 2, combining pass-through and close.
/// </summary>
public enum PanelClickedOperation
{
	PCO_None = 0,
	PCO_PassTouchEvent = 1,
	PCO_CloseView = 2,
	PCO_CloseViewAndPassTouchEvent = 3,
}
