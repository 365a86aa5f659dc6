/// <summary>
/// View layers with explicit values: VL_BOTTOM is 0 and VL_NORMAL is 1.
/// </summary>
public enum ViewLayer { VL_BOTTOM = 0, VL_NORMAL = 1 }
