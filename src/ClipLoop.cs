/*
 * Clip playback mode: once is explicitly 0, and loop follows as 1.
 */
using UnityEngine;

public enum ClipLoop
{
	once = 0,
	loop
}
