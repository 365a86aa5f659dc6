/*
 * Callback delegate types for WWW loading: error path, result dictionary, progress, single result.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void Error(string path);

public delegate void WWWEvents(Dictionary<string, WWW> wwws);
public delegate void ProgressEvents(string path, WWW www, float progress);
public delegate void WWWEvent(string path, WWW www);
