/*
 * Five coroutine manager kinds, implicitly numbered 0 to 4 in declared order.
 */
using UnityEngine;

public enum CoroutineManagerType
{
	AUDIO,
	RESET_BUTTON,
	GAMESTARTVIEWMODULE,
	ROLELOCKVIEWMODULE,
	SHAREVIEWMODULE
}
