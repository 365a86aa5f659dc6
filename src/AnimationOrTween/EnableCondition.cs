/*
 * Enable options, implicitly DoNothing 0, EnableThenPlay 1, IgnoreDisabledState 2.
 */
namespace AnimationOrTween
{
	public enum EnableCondition { DoNothing, EnableThenPlay, IgnoreDisabledState }
}
