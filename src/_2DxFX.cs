/*
 * Exposes one static shadow switch, on by default, readable without an instance.
 */
using UnityEngine;

public class _2DxFX : MonoBehaviour
{

    public static bool ActiveShadow = true;



}
