// Stand-in for the 2DxFX outline effect (_2dxFX_Outline): a Behaviour the puzzles switch on and off.
public class _2dxFX_Outline : UnityEngine.Behaviour { }
